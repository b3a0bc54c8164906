// TEMPORARY skeleton (issue 7)
namespace AEDManager {
public class WizardForm : System.Windows.Forms.Form {}
public class WizardPage : System.Windows.Forms.UserControl {}
public class WizardContent : System.Windows.Forms.UserControl {}
public class USBWizardControlConfigModelSelection : System.Windows.Forms.UserControl { public enum AEDModels {} }
public class USBWizardControlConfigOverview : System.Windows.Forms.UserControl {}
public class USBWizardControlConfigurationSetup : System.Windows.Forms.UserControl {}
public class USBWizardControlChooseAction : System.Windows.Forms.UserControl {}
}
