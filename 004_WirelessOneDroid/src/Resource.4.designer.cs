#pragma warning disable 1591

// The app's resources that the code names and the other Resource files lack, numbered on in the
// same aapt ranges; and the Styleable arrays that Resource.cs assigns.
namespace WirelessOneDroid {
	
	
	public partial class Resource {
		
		public partial class Color
		{
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
			
			// aapt resource value: 0x7f0b0066
			public const int color_primary_dark = 2131427430;
			
			// aapt resource value: 0x7f0b0067
			public const int dark_red = 2131427431;
			
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f0200ac
			public const int ic_down_arrow_selector = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int ic_up_arrow_selector = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int one_orange = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int one_white = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int three_orange = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int three_white = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int two_orange = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int two_white = 2130837683;
			
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f0700f5
			public const int ClearMenu = 2131165429;
			
			// aapt resource value: 0x7f0700f6
			public const int DescriptionTextView = 2131165430;
			
			// aapt resource value: 0x7f0700f7
			public const int DetailedDescriptionTextView = 2131165431;
			
			// aapt resource value: 0x7f0700f8
			public const int TestFailedLayout = 2131165432;
			
			// aapt resource value: 0x7f0700f9
			public const int TestPendingLayout = 2131165433;
			
			// aapt resource value: 0x7f0700fa
			public const int appVersionLabel = 2131165434;
			
			// aapt resource value: 0x7f0700fb
			public const int detailButton = 2131165435;
			
			// aapt resource value: 0x7f0700fc
			public const int firmwareUpdateFragment = 2131165436;
			
			// aapt resource value: 0x7f0700fd
			public const int firmwareVersionLabel = 2131165437;
			
			// aapt resource value: 0x7f0700fe
			public const int flashInfoTextView = 2131165438;
			
			// aapt resource value: 0x7f0700ff
			public const int flashStatusTextView = 2131165439;
			
			// aapt resource value: 0x7f070100
			public const int nav_about = 2131165440;
			
			// aapt resource value: 0x7f070101
			public const int nav_devices = 2131165441;
			
			// aapt resource value: 0x7f070102
			public const int nav_firmware = 2131165442;
			
			// aapt resource value: 0x7f070103
			public const int nav_instructions = 2131165443;
			
			// aapt resource value: 0x7f070104
			public const int nav_pressure_control = 2131165444;
			
			// aapt resource value: 0x7f070105
			public const int nav_settings = 2131165445;
			
			// aapt resource value: 0x7f070106
			public const int nav_troubleshoot = 2131165446;
			
			// aapt resource value: 0x7f070107
			public const int preset_value_label = 2131165447;
			
			// aapt resource value: 0x7f070108
			public const int privacyTextView = 2131165448;
			
			// aapt resource value: 0x7f070109
			public const int reportStatus = 2131165449;
			
			// aapt resource value: 0x7f07010a
			public const int settingsPreferenceFragment = 2131165450;
			
			// aapt resource value: 0x7f07010b
			public const int softwareVersionLabel = 2131165451;
			
			// aapt resource value: 0x7f07010c
			public const int textView1 = 2131165452;
			
			// aapt resource value: 0x7f07010d
			public const int updateCancelButton1 = 2131165453;
			
			// aapt resource value: 0x7f07010e
			public const int updateStartButton = 2131165454;
			
			// aapt resource value: 0x7f07010f
			public const int usageDataButton = 2131165455;
			
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f030058
			public const int FirmwareUpdate = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int PressureControlFragment = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int SettingsFragment = 2130903130;
			
			// aapt resource value: 0x7f03005b
			public const int activity_firmware_update = 2130903131;
			
			// aapt resource value: 0x7f03005c
			public const int activity_main = 2130903132;
			
			// aapt resource value: 0x7f03005d
			public const int fragment_about = 2130903133;
			
			// aapt resource value: 0x7f03005e
			public const int fragment_preset_dialog = 2130903134;
			
			// aapt resource value: 0x7f03005f
			public const int fragment_troubleshoot = 2130903135;
			
			// aapt resource value: 0x7f030060
			public const int trouble_code_item = 2130903136;
			
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f09003b
			public const int buttonTextCancel = 2131296315;
			
			// aapt resource value: 0x7f09003c
			public const int buttonTextOk = 2131296316;
			
			// aapt resource value: 0x7f09003d
			public const int drawer_close = 2131296317;
			
			// aapt resource value: 0x7f09003e
			public const int drawer_open = 2131296318;
			
			// aapt resource value: 0x7f09003f
			public const int presetValueBarPrompt = 2131296319;
			
			// aapt resource value: 0x7f090040
			public const int presetValuePsiPrompt = 2131296320;
			
			// aapt resource value: 0x7f090041
			public const int tag_fragement_setting = 2131296321;
			
			// aapt resource value: 0x7f090042
			public const int tag_fragment_about = 2131296322;
			
			// aapt resource value: 0x7f090043
			public const int tag_fragment_bledevices = 2131296323;
			
			// aapt resource value: 0x7f090044
			public const int tag_fragment_controller = 2131296324;
			
			// aapt resource value: 0x7f090045
			public const int tag_fragment_troubleshoot = 2131296325;
			
			// aapt resource value: 0x7f090046
			public const int yes = 2131296326;
			
		}
		
		public partial class Xml
		{
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml()
			{
			}
			
			// aapt resource value: 0x7f0e0000
			public const int PreferenceFragment = 2131623936;
			
		}
		
		public partial class Styleable
		{
			
			public static int[] ActionBar;
			
			public static int[] ActionBarLayout;
			
			public static int[] ActionMenuItemView;
			
			public static int[] ActionMenuView;
			
			public static int[] ActionMode;
			
			public static int[] ActivityChooserView;
			
			public static int[] AlertDialog;
			
			public static int[] AppBarLayout;
			
			public static int[] AppBarLayoutStates;
			
			public static int[] AppBarLayout_Layout;
			
			public static int[] AppCompatImageView;
			
			public static int[] AppCompatSeekBar;
			
			public static int[] AppCompatTextHelper;
			
			public static int[] AppCompatTextView;
			
			public static int[] AppCompatTheme;
			
			public static int[] BackgroundStyle;
			
			public static int[] BottomNavigationView;
			
			public static int[] BottomSheetBehavior_Layout;
			
			public static int[] ButtonBarLayout;
			
			public static int[] CheckBoxPreference;
			
			public static int[] CollapsingToolbarLayout;
			
			public static int[] CollapsingToolbarLayout_Layout;
			
			public static int[] ColorStateListItem;
			
			public static int[] CompoundButton;
			
			public static int[] CoordinatorLayout;
			
			public static int[] CoordinatorLayout_Layout;
			
			public static int[] DesignTheme;
			
			public static int[] DialogPreference;
			
			public static int[] DrawerArrowToggle;
			
			public static int[] FloatingActionButton;
			
			public static int[] FloatingActionButton_Behavior_Layout;
			
			public static int[] ForegroundLinearLayout;
			
			public static int[] LinearLayoutCompat;
			
			public static int[] LinearLayoutCompat_Layout;
			
			public static int[] ListPopupWindow;
			
			public static int[] ListPreference;
			
			public static int[] MenuGroup;
			
			public static int[] MenuItem;
			
			public static int[] MenuView;
			
			public static int[] MultiSelectListPreference;
			
			public static int[] NavigationView;
			
			public static int[] PopupWindow;
			
			public static int[] PopupWindowBackgroundState;
			
			public static int[] Preference;
			
			public static int[] PreferenceFragmentCompat;
			
			public static int[] PreferenceGroup;
			
			public static int[] PreferenceImageView;
			
			public static int[] PreferenceTheme;
			
			public static int[] RecycleListView;
			
			public static int[] RecyclerView;
			
			public static int[] ScrimInsetsFrameLayout;
			
			public static int[] ScrollingViewBehavior_Layout;
			
			public static int[] SearchView;
			
			public static int[] SeekBarPreference;
			
			public static int[] SnackbarLayout;
			
			public static int[] Spinner;
			
			public static int[] SwitchCompat;
			
			public static int[] SwitchPreferenceCompat;
			
			public static int[] TabItem;
			
			public static int[] TabLayout;
			
			public static int[] TextAppearance;
			
			public static int[] TextInputLayout;
			
			public static int[] Toolbar;
			
			public static int[] View;
			
			public static int[] ViewBackgroundHelper;
			
			public static int[] ViewStubCompat;
			
		}
	}
}
#pragma warning restore 1591
