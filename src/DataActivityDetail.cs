/*
 * Holds one parsed activity entry and turns it into display strings. SetData hands the raw entry
 * HTML to HtmlActivity, which classifies it. SetData then stores the type, the IDs and names that
 * type carries, and the approximate event time with its precision. The Get*Text methods only read
 * those stored fields, so SetData must run first for them to show anything but defaults. The class
 * is marked serializable, so every public field here is part of the saved record.
 */
using System;

namespace BaKanoActPerception
{
  [SerializableAttribute]
  public class DataActivityDetail
  {
    /// <summary>
    /// Defaults to the level-up type, not Unknown, so an instance never passed through SetData
    /// formats as a level-up to level 0.
    /// </summary>
    public eActivity m_nActivityType = eActivity.eActivity_I_LvUp;
    public int       m_nLevel = 0;
    public String    m_sKanojoName = "";
    public int       m_nKanojoID   = 0;
    public String    m_sEnemyName = "";
    public int       m_nEnemyID   = 0;
    public DateTime  m_oActTime = new DateTime();
    public DateTime  m_oRegistTime     = new DateTime();     //かれペースにつかうためのもの(旧データ互換性維持用)
    public int       m_nPastTimeQuality = 0;    // 時間を見たときの単位、0～5で秒～年(6種別)

    /// <summary>
    /// itemデータを取得
    /// </summary>
    /// <param name="sHTML"></param>
    public void SetData(String sHTML, int nMyKareshiID)
    {
      HtmlActivity ha = new HtmlActivity(sHTML, nMyKareshiID);
      m_nActivityType = ha.GetActivityType();

      // Only the listed types fill names and IDs. Unknown has no case and keeps the defaults.
      // Level-up stores just the level, own create and own friend store just the heroine, and the
      // rest store both the heroine and the other user.
      switch (m_nActivityType) {
        // 自己LvUp メッセージ
        case eActivity.eActivity_I_LvUp:
          m_nLevel = ha.GetLevel();
          break;
        // 自己ヒロイン作った
        case eActivity.eActivity_I_Create:
        // フレ登録
        case eActivity.eActivity_I_Friend:
          ha.GetKanojo(ref m_nKanojoID, ref m_sKanojoName);
          break;
        // NTr メッセージ
        case eActivity.eActivity_I_Ntr:
        // フレ登録される
        case eActivity.eActivity_U_Friend:
        // アプローチされる
        case eActivity.eActivity_U_Damage:
        // NTrされる
        case eActivity.eActivity_U_Ntr:
          ha.GetKanojo(ref m_nKanojoID, ref m_sKanojoName);
          ha.GetEnemy(ref m_nEnemyID, ref m_sEnemyName);
          break;
      }
      // Runs for every type. When the entry has no relative time, or its unit word is not one
      // GetPastTime knows, m_oActTime and m_nPastTimeQuality keep their previous values.
      ha.GetPastTime(ref m_oActTime, ref m_nPastTimeQuality);
      // Stamped with the local clock at parse time, independently of the parsed activity time.
      m_oRegistTime = DateTime.Now;
    }

    /// <summary>
    /// Activity Type to String
    /// 画面表示用
    /// </summary>
    /// <returns></returns>
    public String GetTypeText()
    {
      // Any value without a case, including values cast from out-of-range integers, returns an
      // empty string.
      switch (m_nActivityType) {
        // 早すぎる場合に反応
        case eActivity.eActivity_Unknown:
          return "【謎】不明";
        // 自分がレベルアップ
        case eActivity.eActivity_I_LvUp:
          return "【自】LvUp";
        // 自分がnanamobileでヒロイン生成
        case eActivity.eActivity_I_Create:
          return "【自】生成";
        // 自分(か、のじょの)がNTR
        case eActivity.eActivity_I_Ntr:
          return "【自】NTR";
        // 自分がフレンド登録
        case eActivity.eActivity_I_Friend:
          return "【自】フレ登録";
        // 相手がフレンド登録
        case eActivity.eActivity_U_Friend:
          return "【被】フレ登録";
        // レベルアップ詐欺
        case eActivity.eActivity_U_Damage:
          return "【被】アプローチ";
        // 自分の彼女が取られた
        case eActivity.eActivity_U_Ntr:
          return "【被】NTR";
        default:
          return "";
      }
    }
    public String GetActivityText()
    {
      // Starts as a single space, which is what Unknown and any value without a case return.
      String sReturn = " ";
      switch (m_nActivityType) {
        // 自分がレベルアップ
        case eActivity.eActivity_I_LvUp:
          sReturn = "レベル " + m_nLevel.ToString() + " になりました。 ";
          break;
        // 自分がnanamobileでヒロイン生成
        case eActivity.eActivity_I_Create:
          sReturn = "‘" + m_sKanojoName + "’を生成しました。 ";
          break;
        // 自分(か、のじょの)がNTR
        case eActivity.eActivity_I_Ntr:
          sReturn = "‘" + m_sKanojoName + "’を‘" + m_sEnemyName + "’から奪いました。 ";
          break;
        // 自分がフレンド登録
        case eActivity.eActivity_I_Friend:
          sReturn = "‘" + m_sKanojoName + "’を友達リストに追加しました。";
          break;
        // 相手がフレンド登録
        case eActivity.eActivity_U_Friend:
          sReturn = "‘" + m_sEnemyName + "’は、‘" + m_sKanojoName + "’を友達リストに追加しました。";
          break;
        // レベルアップ詐欺
        case eActivity.eActivity_U_Damage:
          sReturn = "‘" + m_sEnemyName + "’は、‘" + m_sKanojoName + "’にアプローチしました。";
          break;
        // 自分の彼女が取られた
        case eActivity.eActivity_U_Ntr:
          sReturn = "‘" + m_sKanojoName + "’は、‘" + m_sEnemyName + "’に奪われました。 ";
          break;
        // 早すぎる場合に反応
        case eActivity.eActivity_Unknown:
          break;
      }

      return sReturn;
    }

    /// <summary>
    /// 表示用の時刻文字列を取得
    /// </summary>
    /// <returns></returns>
    public String GetTimeText()
    {
      String sTime = "";
      // The quality picks how many date parts are printed, from the year alone at 5 down to
      // seconds at 0. Values outside 0..5 give an empty string. Parts are not zero-padded, so a
      // time of 9:05:03 prints as 9:5:3.
      switch (m_nPastTimeQuality) {
        case 0:
          sTime = m_oActTime.Year.ToString() + "/" + m_oActTime.Month.ToString() + "/" + m_oActTime.Day.ToString() + " " + m_oActTime.Hour.ToString() + ":" + m_oActTime.Minute.ToString() + ":" + m_oActTime.Second.ToString();
          break;
        case 1:
          sTime = m_oActTime.Year.ToString() + "/" + m_oActTime.Month.ToString() + "/" + m_oActTime.Day.ToString() + " " + m_oActTime.Hour.ToString() + ":" + m_oActTime.Minute.ToString();
          break;
        case 2:
          sTime = m_oActTime.Year.ToString() + "/" + m_oActTime.Month.ToString() + "/" + m_oActTime.Day.ToString() + " " + m_oActTime.Hour.ToString() + "h";
          break;
        case 3:
          sTime = m_oActTime.Year.ToString() + "/" + m_oActTime.Month.ToString() + "/" + m_oActTime.Day.ToString() + "day";
          break;
        case 4:
          sTime = m_oActTime.Year.ToString() + "/" + m_oActTime.Month.ToString() + "mon";
          break;
        case 5:
          sTime = m_oActTime.Year.ToString() + "year";
          break;
      }

      return sTime;
    }
  }
}
