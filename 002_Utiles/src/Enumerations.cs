/*
 * Holds numeric constant sets for Windows theme drawing, COM return codes, a browser-host
 * double-click setting and device-broadcast messages, none with any behavior of its own.
 * ControlPart and ControlState restart at small integers for each control class. So a value only
 * has meaning alongside the class named by its member's prefix. The device-broadcast structs are
 * plain field layouts for interop, and each one embeds the same header as its first field.
 */
using System;
using System.ComponentModel;

namespace Utiles
{
    /// <summary>
    /// The <strong>BasicUtils</strong> control parts in the Windows XP theme.
    /// </summary>
    [Description("The BasicUtils control parts in the Windows XP theme.")]
    public enum ControlPart
    {
        /// <summary>
        /// Numbering restarts per control class. Button parts run 1 to 5, while every other class
        /// starts with a Border member at 0. Because values repeat, ButtonPushButton, ClockTime,
        /// EditText and many others are all 1. So == between two ControlPart values cannot tell
        /// classes apart, and ToString or Enum.GetName on a shared value may return any of the
        /// names carrying it.
        /// </summary>
        ButtonPushButton = 1,
        ButtonRadioButton = 2,
        ButtonCheckBox = 3,
        ButtonGroupBox = 4,
        ButtonUserButton = 5,
        ClockBorder=0,
        ClockTime=1,
        ComboBoxBorder=0,
        ComboBoxDropDownButton=1,
        EditBorder = 0,
        EditText=1,
        EditCaret=2,
        ExplorerBarBorder=0,
        ExplorerBarHeaderBackground=1,
        ExplorerBarHeaderClose=2,
        ExplorerBarHeaderPin=3,
        ExplorerBarIEBarMenu=4,
        ExplorerBarNormalGroupBackground=5,
        ExplorerBarNormalGroupCollapse=6,
        ExplorerBarNormalGroupExpand=7,
        ExplorerBarNormalGroupHeader=8,
        ExplorerBarSpecialGroupBackground=9,
        ExplorerBarSpecialGroupCollapse=10,
        ExplorerBarSpecialGroupExpand=11,
        ExplorerBarSpecialGroupHeader=12,
        /// <summary>
        /// GlobalBorder shares 0 with every other border; the two line parts are the theme API's
        /// parts 2 and 3.
        /// </summary>
        GlobalBorder=0,
        GlobalLineHorizontal=2,
        GlobalLineVetical=3,
        HeaderBorder=0,
        HeaderItem=1,
        HeaderItemLeft=2,
        HeaderItemRight=3,
        HeaderSortArrow=4,
        ListViewBorder=0,
        ListViewItem=1,
        ListViewGroup=2,
        ListViewDetail=3,
        ListViewSortedDetail=4,
        ListViewEmptyText=5,
        MenuBorder = 0,
        MenuItem = 1,
        MenuDropDown = 2,
        MenuBarItem = 3,
        MenuBarDropDown = 4,
        MenuChevron = 5,
        MenuSeparator = 6,
        MenuBandBorder=0,
        MenuBandNewAppButton=1,
        MenuBandSeparator=2,
        PagerBorder=0,
        PagerUp=1,
        PagerDown=2,
        PagerUpHorizontal=3,
        PagerDownHorizontal=4,
        ProgressBarBorder=0,
        ProgressBar=1,
        ProgressBarVertical=2,
        ProgressBarChunk=3,
        ProgressBarChunkVertical=4,
        RebarBorder=0,
        RebarGripper=1,
        RebarGripperVertical=2,
        RebarBand=3,
        RebarChevron=4,
        RebarChevronVertical=5,
        ScrollBarBorder=0,
        /// <summary>
        /// Only one arrow-button part exists; the direction appears in ControlState's
        /// ScrollBarArrowButton names instead, as four groups of four values.
        /// </summary>
        ScrollBarArrowButton=1,
        ScrollBarThumbButtonHorizontal=2,
        ScrollBarThumbButtonVertical=3,
        ScrollBarLowerTrackHorizontal=4,
        ScrollBarUpperTrackHorizontal=5,
        ScrollBarLowerTrackVertical=6,
        ScrollBarUpperTrackVertical=7,
        ScrollBarGripperHorizontal=8,
        ScrollBarGripperVertical=9,
        ScrollBarSizeBox=10,
        SpinBorder=0,
        SpinUp=1,
        SpinDown=2,
        SpinUpHorizontal=3,
        SpinDownHorizontal=4,
        StartPanelBorder=0,
        StartPanelUserPane=1,
        StartPanelMorePrograms=2,
        StartPanelMoreProgramsArrow=3,
        StartPanelProgramList=4,
        StartPanelProgramListSeparator=5,
        StartPanelPlacesList=6,
        StartPanelPlacesListSeparator=7,
        StartPanelLogoff=8,
        StartPanelLogoffButtons=9,
        StartPanelUserPicture=10,
        StartPanelPreview=11,
        StatusBarBorder=0,
        StatusBarPane=1,
        StatusBarGripperPane=2,
        StatusBarGripper=3,
        TabBorder=0,
        TabItem=1,
        TabItemLeftEdge=2,
        TabItemRightEdge=3,
        TabItemBothEdge=4,
        TabTopItem=5,
        TabTopItemLeftEdge=6,
        TabTopItemRightEdge=7,
        TabTopItemBothEdge=8,
        TabPane=9,
        TabBody=10,
        TaskBandBorder=0,
        TaskBandGroupCount=1,
        TaskBandFlashButton=2,
        TaskBandFlashButtonGroupMenu=3,
        TaskBarBorder=0,
        TaskBarBackgroundBottom=1,
        TaskBarBackgroundRight=2,
        TaskBarBackgroundTop=3,
        TaskBarBackgroundLeft=4,
        TaskBarSizingBarBottom=5,
        TaskBarSizingBarRight=6,
        TaskBarSizingBarTop=7,
        TaskBarSizingBarLeft=8,
        ToolBarBorder=0,
        ToolBarButton=1,
        ToolBarDropDownButton=2,
        ToolBarSplitButton=3,
        ToolBarSplitButtonDropDown=4,
        ToolBarSeparator=5,
        ToolBarSeparatorVertical=6,
        ToolTipBorder=0,
        ToolTipBasicUtils=1,
        ToolTipBasicUtilsTitle=2,
        ToolTipBalloon=3,
        ToolTipBalloonTitle=4,
        ToolTipClose=5,
        TrackBarBorder=0,
        TrackBar=1,
        TrackBarVertical=2,
        TrackBarThumb=3,
        TrackBarThumbBottom=4,
        TrackBarThumbTop=5,
        TrackBarThumbVertical=6,
        TrackBarThumbLeft=7,
        TrackBarThumbRight=8,
        TrackBarTicks=9,
        TrackBarTicksVertical=10,
        TrayNotifyBorder=0,
        TrayNotifyBackground=1,
        TrayNotifyAnimateBackground=2,
        TreeViewBorder=0,
        TreeViewItem=1,
        TreeViewGlyph=2,
        TreeViewBranch=3,
        /// <summary>
        /// Window has the longest run, 0 to 37, while every other class here stops at 12 or lower,
        /// so a valid ControlPart value can be as high as 37.
        /// </summary>
        WindowBorder=0,
        WindowCaption=1,
        WindowSmallCaption=2,
        WindowMinimizeCaption=3,
        WindowSmallMinimizeCaption=4,
        WindowMaximizeCaption=5,
        WindowSmallMaximizeCaption=6,
        WindowFrameLeft=7,
        WindowFrameRight=8,
        WindowFrameBottom=9,
        WindowSmallFrameLeft=10,
        WindowSmallFrameRight=11,
        WindowSmallFrameBottom=12,
        WindowSystemButton=13,
        WindowMDISystemButton=14,
        WindowMinimizeButton=15,
        WindowMDIMinimizeButton=16,
        WindowMaximizeButton=17,
        WindowCloseButton=18,
        WindowSmallCloseButton=19,
        WindowMDICloseButton=20,
        WindowRestoreButton=21,
        WindowMDIRestoreButton=22,
        WindowHelpButton=23,
        WindowMDIHelpButton=24,
        WindowHorizontalScrollbar=25,
        WindowHorizontalThumb=26,
        WindowVerticalScrollbar=27,
        WindowVerticalThumb=28,
        WindowDialog=29,
        WindowCaptionSizingTemplate=30,
        WindowSmallCaptionSizingTemplate=31,
        WindowFrameLeftSizingTemplate=32,
        WindowSmallFrameLeftSizingTemplate=33,
        WindowFrameRightSizingTemplate=34,
        WindowSmallFrameRightSizingTemplate=35,
        WindowFrameBottomSizingTemplate=36,
        WindowSmallFrameBottomSizingTemplate=37
    }

    /// <summary>
    /// As in ControlPart, numbering restarts for each group. A state value is only meaningful
    /// together with the part it belongs to, and the first member of every group is 1.
    /// </summary>
    public enum ControlState
    {
        /// <summary>
        /// No member is 0, so default(ControlState) or an unassigned field matches no name, and
        /// ToString on it prints the bare number.
        /// </summary>
        Normal=1,
        /// <summary>
        /// Check boxes have four states for each check value: unchecked 1 to 4, checked 5 to 8,
        /// mixed 9 to 12, each ordered Normal, Hot, Pressed, Disabled. The value is 4 × group +
        /// offset, so CheckedPressed is 4 × 1 + 3 = 7.
        /// </summary>
        ButtonCheckBoxUncheckedNormal=1,
        ButtonCheckBoxUncheckedHot=2,
        ButtonCheckBoxUncheckedPressed=3,
        ButtonCheckBoxUncheckedDisabled=4,
        ButtonCheckBoxCheckedNormal=5,
        ButtonCheckBoxCheckedHot=6,
        ButtonCheckBoxCheckedPressed=7,
        ButtonCheckBoxCheckedDisabled=8,
        ButtonCheckBoxMixedNormal=9,
        ButtonCheckBoxMixedHot=10,
        ButtonCheckBoxMixedPressed=11,
        ButtonCheckBoxMixedDisabled=12,
        ButtonGroupBoxNormal=1,
        ButtonGroupBoxDisabled=2,
        ButtonPushButtonNormal=1,
        ButtonPushButtonHot=2,
        ButtonPushButtonPressed=3,
        ButtonPushButtonDisabled=4,
        ButtonPushButtonDefaulted=5,
        /// <summary>
        /// Same layout as the check boxes but without a mixed group, so RadioButtonCheckedHot is 4
        /// × 1 + 2 = 6.
        /// </summary>
        ButtonRadioButtonUncheckedNormal=1,
        ButtonRadioButtonUncheckedHot=2,
        ButtonRadioButtonUncheckedPressed=3,
        ButtonRadioButtonUncheckedDisabled=4,
        ButtonRadioButtonCheckedNormal=5,
        ButtonRadioButtonCheckedHot=6,
        ButtonRadioButtonCheckedPressed=7,
        ButtonRadioButtonCheckedDisabled=8,
        ComboBoxDropDownButtonNormal=1,
        ComboBoxDropDownButtonHot=2,
        ComboBoxDropDownButtonPressed=3,
        ComboBoxDropDownButtonDisabled=4,
        EditTextNormal = 1,
        EditTextHot = 2,
        EditTextSelected = 3,
        EditTextDisabled = 4,
        EditTextFocused = 5,
        EditTextReadOnly = 6,
        EditTextAssist = 7,
        ExplorerBarHeaderCloseNormal=1,
        ExplorerBarHeaderCloseHot=2,
        ExplorerBarHeaderClosePressed=3,
        ExplorerBarHeaderPinNormal=1,
        ExplorerBarHeaderPinHot=2,
        ExplorerBarHeaderPinPressed=3,
        ExplorerBarHeaderPinSelectedNormal=4,
        ExplorerBarHeaderPinSelectedHot=5,
        ExplorerBarHeaderPinSelectedPressed=6,
        ExplorerBarIEBarMenuNormal=1,
        ExplorerBarIEBarMenuHot=2,
        ExplorerBarIEBarMenuPressed=3,
        ExplorerBarNormalGroupNormal=1,
        ExplorerBarNormalGroupHot=2,
        ExplorerBarNormalGroupPressed=3,
        ExplorerBarSpecialGroupNormal=1,
        ExplorerBarSpecialGroupHot=2,
        ExplorerBarSpecialGroupPressed=3,
        GlobalFlat=1,
        GlobalRaised=2,
        GlobalSunken=3,
        HeaderItemNormal=1,
        HeaderItemHot=2,
        HeaderItemPressed=3,
        HeaderSortArrowUp=1,
        HeaderSortArrowDown=2,
        ListViewItemNormal=1,
        ListViewItemHot=2,
        ListViewItemSelected=3,
        ListViewItemDisabled=4,
        ListViewItemSelectedNotFocused=5,
        MenuNormal = 1,
        MenuSelected = 2,
        MenuDemoted = 3,
        MenuBandNormal=1,
        MenuBandHot=2,
        MenuBandPressed=3,
        MenuBandDisabled=4,
        MenuBandChecked=5,
        MenuBandHotChecked=6,
        PagerDownNormal=1,
        PagerDownHot=2,
        PagerDownPressed=3,
        PagerDownDisabled=4,
        PagerUpNormal=1,
        PagerUpHot=2,
        PagerUpPressed=3,
        PagerUpDisabled=4,
        RebarChevronNormal=1,
        RebarChevronHot=2,
        RebarChevronPressed=3,
        ScrollBarNormal=1,
        ScrollBarHot=2,
        ScrollBarPressed=3,
        ScrollBarDisabled=4,
        /// <summary>
        /// Four directions with four states each: Up 1 to 4, Down 5 to 8, Left 9 to 12, Right 13 to
        /// 16. LeftPressed is 4 × 2 + 3 = 11, and (11 − 1) / 4 with integer division gives 2, the
        /// Left group.
        /// </summary>
        ScrollBarArrowButtonUpNormal=1,
        ScrollBarArrowButtonUpHot=2,
        ScrollBarArrowButtonUpPressed=3,
        ScrollBarArrowButtonUpDisabled=4,
        ScrollBarArrowButtonDownNormal=5,
        ScrollBarArrowButtonDownHot=6,
        ScrollBarArrowButtonDownPressed=7,
        ScrollBarArrowButtonDownDisabled=8,
        ScrollBarArrowButtonLeftNormal=9,
        ScrollBarArrowButtonLeftHot=10,
        ScrollBarArrowButtonLeftPressed=11,
        ScrollBarArrowButtonLeftDisabled=12,
        ScrollBarArrowButtonRightNormal=13,
        ScrollBarArrowButtonRightHot=14,
        ScrollBarArrowButtonRightPressed = 15,
        ScrollBarArrowButtonRightDisabled=16,
        /// <summary>
        /// These two states select alignment rather than an interaction state, and reuse the values
        /// 1 and 2.
        /// </summary>
        ScrollBarSizeBoxRightAlign=1,
        ScrollBarSizeBoxLeftAlign=2,
          SpinDownNormal=1,
        SpinDownHot=2,
        SpinDownPressed=3,
          SpinDownDisabled=4,
        SpinUpNormal=1,
        SpinUpHot=2,
          SpinUpPressed=3,
        SpinUpDisabled=4,
        StartPanelLogoffButtonsNormal=1,
        StartPanelLogoffButtonsHot=2,
        StartPanelLogoffButtonsPressed=3,
        StartPanelMoreProgramsArrowNormal=1,
        StartPanelMoreProgramsArrowHot=2,
        StartPanelMoreProgramsArrowPressed=3,
        TabItemNormal = 1,
        TabItemHot = 2,
        TabItemSelected = 3,
        TabItemDisabled = 4,
        TabItemFocused = 5,
        ToolBarNormal=1,
        ToolBarHot=2,
        ToolBarPressed=3,
        ToolBarDisabled=4,
        ToolBarChecked=5,
        ToolBarHotChecked=6,
        ToolTipBalloonNormal=1,
        ToolTipBalloonLink=2,
        ToolTipCloseNormal=1,
        ToolTipCloseHot=2,
        ToolTipClosePressed=3,
        ToolTipBasicUtilsNormal=1,
        ToolTipBasicUtilsLink=2,
        TrackBarNormal=1,
        TrackBarTrackNormal=1,
        /// <summary>
        /// Thumb states put Focused at 4 and Disabled at 5, unlike groups such as PushButton, Spin
        /// and ToolBar where Disabled is 4. Code that maps one shared state index onto several
        /// groups needs a separate case for this one.
        /// </summary>
        TrackBarThumbNormal=1,
        TrackBarThumbHot=2,
        TrackBarThumbPressed=3,
        TrackBarThumbFocused=4,
        TrackBarThumbDisabled=5,
        TrackBarTicksNormal=1,
        TreeViewGlyphClosed=1,
        TreeViewGlyphOpened=2,
        TreeViewItemNormal=1,
        TreeViewItemHot=2,
        TreeViewItemSelected=3,
        TreeViewItemDisabled=4,
        TreeViewItemSelectedNotFocused=5,
        /// <summary>
        /// Caption groups have three states with Disabled at 3, while the frame group has only two,
        /// Active and Inactive.
        /// </summary>
        WindowCaptionActive=1,
        WindowCaptionInactive=2,
        WindowCaptionDisabled=3,
        /// <summary>
        /// The window button, scrollbar and thumb groups use the name Pushed for value 3, where
        /// other four-state groups use Pressed.
        /// </summary>
        WindowCloseButtonNormal=1,
        WindowCloseButtonHot=2,
        WindowCloseButtonPushed=3,
        WindowCloseButtonDisabled=4,
        WindowFrameActive=1,
        WindowFrameInactive=2,
        WindowHelpButtonNormal=1,
        WindowHelpButtonHot=2,
        WindowHelpButtonPushed=3,
        WindowHelpButtonDisabled=4,
        WindowHorizontalScrollbarNormal=1,
        WindowHorizontalScrollbarHot=2,
        WindowHorizontalScrollbarPushed=3,
        WindowHorizontalScrollbarDisabled=4,
        WindowHorizontalThumbNormal=1,
        WindowHorizontalThumbHot=2,
        WindowHorizontalThumbPushed=3,
        WindowHorizontalThumbDisabled=4,
        WindowMaximizeButtonNormal=1,
        WindowMaximizeButtonHot=2,
        WindowMaximizeButtonPushed=3,
        WindowMaximizeButtonDisabled=4,
        WindowMaximizeCaptionActive=1,
        WindowMaximizeCaptionInactive=2,
        WindowMaximizeCaptionDisabled=3,
        WindowMinimizeButtonNormal=1,
        WindowMinimizeButtonHot=2,
        WindowMinimizeButtonPushed=3,
        WindowMinimizeButtonDisabled=4,
        WindowMinimizeCaptionActive=1,
        WindowMinimizeCaptionInactive=2,
        WindowMinimizeCaptionDisabled=3,
        WindowRestoreButtonNormal=1,
        WindowRestoreButtonHot=2,
        WindowRestoreButtonPushed=3,
        WindowRestoreButtonDisabled=4,
        WindowSystemButtonNormal=1,
        WindowSystemButtonHot=2,
        WindowSystemButtonPushed=3,
        WindowSystemButtonDisabled=4,
        WindowVerticalScrollbarNormal=1,
        WindowVerticalScrollbarHot=2,
        WindowVerticalScrollbarPushed=3,
        WindowVerticalScrollbarDisabled=4,
        WindowVerticalThumbNormal=1,
        WindowVerticalThumbHot=2,
        WindowVerticalThumbPushed=3,
        WindowVerticalThumbDisabled=4
    }


    /// <summary>
    /// Two distinct values, 1 and 2, with no [Flags] attribute. A combined 3 has no name, and
    /// ToString on it prints the number.
    /// </summary>
    public enum DATADIR {
        DATADIR_GET = 0x0001, DATADIR_SET = 0x0002,
    }

    /// <summary>
    /// Holds only constants, so an instance carries no data. The values are read through the type
    /// name as plain Int32, not as an enum.
    /// </summary>
    public struct DOCHOSTUIDBLCLICK
    {
        public const Int32 DEFAULT = 0x0;  // Bair dobro - iexplorar
        public const Int32 SHOWPROPERTIES = 0x1;  // abrir janela de propriedades
        public const Int32 SHOWCODE = 0x2;  // ver o código html
    }

    /// <summary>
    /// The unchecked casts reinterpret codes above int.MaxValue as negative ints; without them the
    /// constant conversions would not compile. For example, 0x80004005 becomes −2147467259. Every
    /// failure code here is negative and S_OK and S_FALSE are not, so success can be tested with
    /// &gt;= 0, while S_FALSE still differs from S_OK.
    /// </summary>
    public struct HRESULT { public const int S_OK = 0, S_FALSE = 1, E_NOTIMPL = unchecked((int)0x80004001), E_INVALIDARG = unchecked((int)0x80070057), E_NOINTERFACE = unchecked((int)0x80004002), E_FAIL = unchecked((int)0x80004005), E_UNEXPECTED = unchecked((int)0x8000FFFF); }

    #region Windows Apis

    /// <summary>
    /// Field order is the marshaled layout because C# structs default to sequential layout, and
    /// three ints make 12 bytes. Each DEV_BROADCAST struct below starts with this header, so the
    /// header sits at offset 0 in all of them and can be read first.
    /// </summary>
    internal struct DEV_BROADCAST_HDR {
        public int dbcc_size;
        public int dbcc_devicetype;
        public int dbcc_reserved;
    }

    internal struct DEV_BROADCAST_PORT {
        public DEV_BROADCAST_HDR Header;
        /// <summary>
        /// The name is marshaled as an inline character buffer of SizeConst slots inside the
        /// struct, not as a pointer. So the struct's marshaled size counts a single character slot
        /// for it.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 1)]
        public string dbcp_name;
    }

    internal struct DEV_BROADCAST_VOLUME {
        public DEV_BROADCAST_HDR Header;
        public int dbcv_unitmask;
    }

    internal struct DEV_BROADCAST_HANDLE {
        public DEV_BROADCAST_HDR Header;
        /// <summary>
        /// IntPtr fields are 4 bytes in a 32-bit process and 8 in a 64-bit one. So the offsets of
        /// dbch_eventguid and of every field after it depend on process bitness.
        /// </summary>
        public System.IntPtr dbch_handle;
        public System.IntPtr dbch_hdevnotify;
        public System.Guid dbch_eventguid;
        public int dbch_nameoffset;
        public byte dbch_data;
        public byte dbch_data1;
    }
    #endregion
}
