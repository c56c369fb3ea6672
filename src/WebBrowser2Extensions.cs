/*
 * Declares OLE-level interop types: a set of browser option bit flags, the OLE client site,
 * container and control interfaces, and the Win32 MSG struct that OnMnemonic takes. None of these
 * declarations has behavior of its own. Each only has to match its native counterpart, so member
 * order, layout and signatures must not change.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BaKanoActPerception
{
  /// <summary>
  /// Each value is a single bit meant to be OR-ed with the others. The underlying type is uint so
  /// 0x80000000 fits, and None (0) means no flag is set.
  /// </summary>
  public enum BrowserOptions : uint {
    None = 0,
    /// <summary>
    /// 他のWebアプリケーションやサイトとの通信を今後オフラインモードで行うことを指定する。
    /// </summary>
    AlwaysOffline = 0x10000000,

    BackgroundSounds = 0x40,

    DontRunActiveX = 0x200,

    IgnoreCache = 0x2000,

    IgnoreProxy = 0x4000,

    Images = 0x10,

    NoActiveXDownload = 0x400,

    NoBehaviours = 0x8000,

    NoCharSets = 0x10000,

    /// <summary>
    /// Webページがcomponentをダウンロードするのを許可しない
    /// </summary>
    NoClientPull = 0x20000000,

    /// <summary>
    /// Webページ（<applet></applet>のセクション)の Javaを実行を許可しない
    /// </summary>
    NoJava = 0x100,

    /// <summary>
    /// フレームをダウンロードを抑止する
    /// </summary>
    NoFrameDownload = 0x80000,

    /// <summary>
    /// （<script > ～ </script> セクション） Webページのスクリプトを実行しない
    /// </summary>
    NoScripts = 0x80,

    /// <summary>
    /// 接続されていない場合、オフラインモードになる。
    /// </summary>
    OfflineIfNotConnected = 0x80000000,

    /// <summary>
    /// UTF8形式でコンテンツを送信する。
    /// </summary>
    UTF8 = 0x40000,

    Videos = 0x20,
  }
}

namespace BaKanoActPerception 
{
  /// <summary>
  /// Guid binds the interface to its COM interface ID, and InterfaceIsIUnknown makes it a plain
  /// vtable interface, so methods must stay in native order. PreserveSig returns each HRESULT as an
  /// int instead of turning failures into exceptions.
  /// </summary>
  [ComVisible(true)]
  [Guid("00000118-0000-0000-C000-000000000046")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IOleClientSite
  {
    [PreserveSig]
    int SaveObject();

    [PreserveSig]
    int GetMoniker([In, MarshalAs(UnmanagedType.U4)] int dwAssign,
      [In, MarshalAs(UnmanagedType.U4)] int dwWhichMoniker,
      [MarshalAs(UnmanagedType.Interface)] out object moniker);

    [PreserveSig]
    int GetContainer(out Object container);

    [PreserveSig]
    int ShowObject();

    [PreserveSig]
    int OnShowWindow(int fShow);

    [PreserveSig]
    int RequestNewObjectLayout();
  }

  [ComVisible(true)]
  [Guid("0000011B-0000-0000-C000-000000000046")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IOleContainer
  {
    /// <summary>
    /// Out values come back through the supplied arrays rather than through ref parameters.
    /// </summary>
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    int ParseDisplayName(
      [In, MarshalAs(UnmanagedType.Interface)] object pbc,
      [In, MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName,
      [Out, MarshalAs(UnmanagedType.LPArray)] int[] pchEaten,
      [Out, MarshalAs(UnmanagedType.LPArray)] object[] ppmkOut);

    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    int EnumObjects(
      [In, MarshalAs(UnmanagedType.U4)] uint grfFlags,
      [Out, MarshalAs(UnmanagedType.LPArray)] object[] ppenum);

    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I4)]
    int LockContainer([In, MarshalAs(UnmanagedType.Bool)] bool fLock);
  }

  /// <summary>
  /// Win32 のメッセージ構造体 (IOleControl.OnMnemonic 用)
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct MSG
  {
    /// <summary>
    /// Sequential layout mirrors the native MSG. The native point member is split into pt_x and
    /// pt_y, which keeps the same field offsets.
    /// </summary>
    public IntPtr hwnd;
    public uint message;
    public IntPtr wParam;
    public IntPtr lParam;
    public uint time;
    public int pt_x;
    public int pt_y;
  }

  /// <summary>
  /// ComImport declares an existing native COM interface. As with the interfaces above, the method
  /// order must match the native vtable.
  /// </summary>
  [ComImport(), Guid("B196B288-BAB4-101A-B69C-00AA00341D07"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IOleControl
  {
    [PreserveSig]
    int GetControlInfo([Out] object pCI); // pCI = CONTROLINFO*

    [PreserveSig]
    int OnMnemonic([In] ref MSG pMsg);

    [PreserveSig]
    int OnAmbientPropertyChange(int dispID);

    [PreserveSig]
    int FreezeEvents(int bFreeze);
  }
}
