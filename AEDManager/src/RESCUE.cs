namespace AEDManager
{
    /// <summary>
    /// Constants of the CPR (thoracic) channel of a rescue.
    /// </summary>
    public class RESCUE
    {
        public const double CPR_SAMPLE_RATE = 50;
        public const double NOT_CAP_BYTE = short.MinValue;

        public enum MD_CPR_FEEDBACK
        {
            CPR_FEEDBACK_GOODREP = 1,
            CPR_FEEDBACK_BADSOUND,
            CPR_FEEDBACK_BADHARD,
            CPR_FEEDBACK_BADRELEASE,
            CPR_FEEDBACK_BADFAST,
            CPR_FEEDBACK_BADSLOW,
        }

        public static readonly RESCUE Instance = new RESCUE();

        /// <summary>
        /// A tick of CPR depth is a tenth of a millimetre, a hundredth of a centimetre.
        /// </summary>
        public double Cpr_UnitScale = 100;
    }
}
