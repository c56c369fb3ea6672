/*
 * Serializable settings holder with one property per option, each a plain get/set over a private
 * field with no validation. Defaults are set both by the field initializers and again in the
 * constructor, so changing a default means editing both places to keep them equal.
 */
using System;

namespace BaKanoActPerception
{
  [Serializable]
  public class Setting
  {
    /// <summary>
    /// Because the type is marked Serializable, runtime formatters store these private fields by
    /// name, so renaming one changes the saved form.
    /// </summary>
    private int _m_nKareshiID;
    private int _m_nCheckTimeSpan = 20;
    private bool _m_bLetAttack = true;
    private bool _m_bLetHeal = false;
    private bool _m_bTaskbar = true;
    private bool _m_bMsgBox = false;
    private bool _m_bMinimizeInTaskBar = true;

    /// <summary>
    /// かれしid
    /// </summary>
    public int KareshiID
    {
      get { return _m_nKareshiID; }
      set { _m_nKareshiID = value; }
    }
    /// <summary>
    /// 更新間隔
    /// </summary>
    public int CheckTimeSpan
    {
      // Accepts any int, including zero or negative values.
      get { return _m_nCheckTimeSpan; }
      set { _m_nCheckTimeSpan = value; }
    }
    /// <summary>
    /// 被害時の通知ON/OFF
    /// </summary>
    public bool LetAttack
    {
      get { return _m_bLetAttack; }
      set { _m_bLetAttack = value; }
    }
    /// <summary>
    /// 自分の行動の通知ON/OFF
    /// </summary>
    public bool LetHeal
    {
      get { return _m_bLetHeal; }
      set { _m_bLetHeal = value; }
    }
    /// <summary>
    /// タスクトレイ通知
    /// </summary>
    public bool NotifyTaskbar
    {
      get { return _m_bTaskbar; }
      set { _m_bTaskbar = value; }
    }
    /// <summary>
    /// ダイアログボックス通知
    /// </summary>
    public bool NotifyMsgBox
    {
      get { return _m_bMsgBox; }
      set { _m_bMsgBox = value; }
    }
    /// <summary>
    /// タスクバーに最小化
    /// </summary>
    public bool MinimizeInTaskBar
    {
      get { return _m_bMinimizeInTaskBar; }
      set { _m_bMinimizeInTaskBar = value; }
    }

    public Setting()
    {
      _m_nKareshiID = 0;
      _m_nCheckTimeSpan = 20;
      _m_bLetAttack = true;
      _m_bLetHeal = false;
      _m_bTaskbar = true;
      _m_bMsgBox = false;
      _m_bMinimizeInTaskBar = true;
    }

  }
}
