// TEMPORARY skeleton (issue 6)
namespace AEDManager {
public class ShockSettingControl : System.Windows.Forms.UserControl {}
public class SelfTestControl : System.Windows.Forms.UserControl {}
public class BatteryInfoControl : System.Windows.Forms.UserControl {}
public class SelfTest : System.Windows.Forms.UserControl {}
public class UICalanderControl : UIConfigUserControl {}
}
