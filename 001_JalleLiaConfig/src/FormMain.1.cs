/*
 * Declares the state of the main configuration form. It holds limits for the AutoClick slider
 * labels and the idle-time byte, flags that force sections to be shown, and the selected device.
 * It also holds Original and Visual copies of its general, local and remote Configuracion, plus
 * its runtime configuration and status reports. The rest is timers, battery and calibration
 * animation counters, and calibration samples.
 */
using System.Threading;
using System.Windows.Forms;
using Utiles;
using Utiles.Collections;
using Utiles.JalleLia;
using Utiles.SourceGrid.Cells.Controllers;

namespace JalleLiaConfig
{
	public partial class FormMain : Form
	{
		// Label texts of the AutoClick slider ends ("0.2s" and "2s" in the designer).
		private const double MinTextAutoClickTime = 0.2;
		/// <summary>
		/// With MinTextAutoClickTime, these are the slider end values in seconds, as printed on its
		/// two labels.
		/// </summary>
		private const double MaxTextAutoClickTime = 2;
		// The setting is stored in one byte.
		private const int IdleTimeDisableRadioMinutesMaximum = 255;
		// Not in the tree; one frame every half second.
		private const int IntervalBatteryChargingAnimationTimer = 500;

		/// <summary>
		/// A SynchronizationContext lets code on other threads post work to the thread it was
		/// captured on.
		/// </summary>
		private SynchronizationContext _uicontext;

		private bool _forceShowShutdown;
		private bool _forceShowCalibration;
		private bool _forceShowAcceleration;
		private bool _forceShowSounds;
		private bool _forceInitMode;
		private bool _forceShowManualCalibration;
		private bool _forceShowInit;
		private bool _debugMode;

		private JalleLia _jalleLiaSeleccionado;
		/// <summary>
		/// Each Configuracion below comes in a pair: an Original copy and a Visual copy.
		/// </summary>
		private JalleLia.Configuracion _configuracionOriginal;
		private JalleLia.Configuracion _configuracionVisual;
		private JalleLia.Configuracion _configuracionLocalOriginal;
		private JalleLia.Configuracion _configuracionLocalVisual;
		private JalleLia.Configuracion _configuracionRemotaOriginal;
		private JalleLia.Configuracion _configuracionRemotaVisual;
		private JalleLia.RuntimeConfiguration _runtimeConfigurationOriginal;
		private JalleLia.ReceiverStatusReport _receiverStatus;
		private JalleLia.TransmitterStatusReport _transmitterStatus;

		private bool _ignoreChanges;
		private bool _initMode;
		private bool _cancelCheckSerialNumber;
		private bool _useDiscretizeSwitches;
		private bool _useInputName;

		private TimerState _timerState;
		/// <summary>
		/// A System.Threading.Timer runs its callback on a thread-pool thread. The two Forms timers
		/// below tick on the UI thread instead.
		/// </summary>
		private System.Threading.Timer _timerStatusAndCalibration;
		private System.Windows.Forms.Timer _calibrationAnimationTimer;
		private System.Windows.Forms.Timer _chargingAnimationTimer;
		private int _batteryImageIndex;
		private int _remoteStatusFailCount;
		private int _enumerateQueued;

		private CalibrationStatus _currentCalibrationStatus;
		private bool _needsMargin;
		private bool _needsStop;
		private ImageList _ilRight;
		private ImageList _ilLeft;
		private ImageList _ilDown;
		private ImageList _ilUp;
		private int _currentAnimationIndexLeft;
		private int _currentAnimationIndexRight;
		private int _currentAnimationIndexUp;
		private int _currentAnimationIndexDown;
		/// <summary>
		/// Each buffer keeps only its last Capacity samples. Once full, every Add overwrites the
		/// oldest, and index 0 is the oldest sample still held.
		/// </summary>
		private CircularBuffer<int> _calibrationValuesX;
		private CircularBuffer<int> _calibrationValuesY;
		private CircularBuffer<int> _calibrationValuesZ;
		private int _valorReposoX;
		private int _valorReposoY;
		private int _valorReposoZ;
		private int valorDerecha;
		private int valorIzquierda;
		private int valorArriba;
		private int valorAbajo;
		private Axis EjeIzquierdaDerecha;
		private Axis EjeArribaAbajo;

		private ValueChangedController _valueChangedController;
		private DetectarCambiosDispositivosSistema _detectarCambiosDispositivosSistema;
		private FormLog _formLog;
		private FormSelectJalleLia _formSelectJalleLia;
		private MicrochipBootloader.MicrochipMemoryRegion[] _loadedFirmware;
		private JalleLia.VersionFirmwareJalleLia _loadedFirmwareVersion;
	}
}
