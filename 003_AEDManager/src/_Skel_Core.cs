// TEMPORARY skeleton (issue 3)
namespace AEDManager { public class AEDError {} public interface ConnectableDevice {} public class LocalDateTime {} }
