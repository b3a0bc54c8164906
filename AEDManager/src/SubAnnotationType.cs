using System;
using System.IO;
using AEDManagerCore;

namespace AEDManager
{
    /*! This enum defines the ECG sub-annotation types.
    * \brief ECG sub-annotation types.
    */
    public enum SubAnnotationType
    {
        /*!
        * \brief Range start index for ECG events. 
        */
        ECG_STREAM_SUBANNOTATION_REFERENCE = 0x000,             ///< Stream Sub-annotation unique bit mask identifier 
        /// <summary>
        /// REF_ANALYSIS_START shares 0 with the range reference, and the following entries count up
        /// from it within the 0x000 range.
        /// </summary>
        REF_ANALYSIS_START = ECG_STREAM_SUBANNOTATION_REFERENCE,///< Sub-annotation type for analysis start  
        REF_ANALYSIS_END,                                       ///< Sub-annotation type for analysis end    
        REF_CHARGE_START,                                       ///< Sub-annotation type for charge start    
        REF_CHARGE_END,                                         ///< Sub-annotation type for charge end      
        REF_SHOCK_START,                                        ///< Sub-annotation type for shock start     
        REF_EVENT_END,                                          ///< Sub-annotation type for event end       
        
        REF_CPR_START,                                          ///< Sub-annotation type for CPR start       
        REF_CPR_END,                                            ///< Sub-annotation type for CPR end         
        REF_MAN_CHRG_START,                                     ///< Sub-annotation type for mnaual charge start 
        REF_MAN_CHRG_END,                                       ///< Sub-annotation type for manual charhe end
        REF_MAN_END,                                            ///< Sub-annotation type for manual end
        REF_SHOCK_BUTTON_FLASH,                                 ///< Sub-annotation type for shock button flash
        REF_SHOCK_BUTTON_PRESSED,                               ///< Sub-annotation type for shock button pressed

        /*!
        * \brief Range start index for ECG Monitoring events. 
        */
        ECG_STREAM_ECGMON_SUBANN_REFERENCE = 0x100,             ///< Clinical Monitoring ECG stream unique bit mask identifier 
        /// <summary>
        /// REF_ECGMON_START shares 0x100 with its reference, so REF_ECGMON_END is 0x101.
        /// </summary>
        REF_ECGMON_START = ECG_STREAM_ECGMON_SUBANN_REFERENCE,  ///< Sub-annotation type for Clinical Monitoring Start
        REF_ECGMON_END,                                         ///< Sub-annotation type for Clinical Monitoring End 

        /// <summary>
        /// CPR sub-annotations start at 0x200; adding more than 0xFF entries to the ECG range above
        /// would run into the ECG monitoring values.
        /// </summary>
        ECG_STREAM_CPR_SUBANN_REFERENCE = 0x200,                ///< Clinical CPR annotation unique bit mask identifier    
        /// <summary>
        /// CPR_NO_CHANGE shares 0x200 with the range reference.
        /// </summary>
        CPR_NO_CHANGE = ECG_STREAM_CPR_SUBANN_REFERENCE,        ///< Sub-annotation type for MCPR continue under same operating mode

        /*!
        * \brief CPR Start.
        * \Remark Clinical CPR start sub events
        */
        CPR_START_RESUMED_RESCUE = 0x201,                       ///< resuming CPR after an aborted rescue was reactivated
        /// <summary>
        /// Values from here count up from 0x201, so the order of every CPR entry below fixes its
        /// number.
        /// </summary>
        CPR_RESUME_ELECTRODES_NOW_OK,                           ///< resuming CPR, electrodes are now ok
        CPR_START_MAX_SERIES_SHOCKS,                            ///< start because the series has expired because there are too many shocks in the series
        CPR_START_MAX_RESCUE_SHOCKS,                            ///< start because the series has expired because there have been too many shocks in the rescue
        CPR_START_MAX_SERIES_TIME_s,                            ///< start because the series has expired because the therapy time has expired
        CPR_START_MAX_NOISY_RHYTHMS,                            ///< start because the series has expired based on the noise count
        CPR_RESTART_INTERRUPTED_NON_SHOCKABLE,                  ///< after a non shockable analysis interruption caused by noise
        CPR_START_THERAPY_NON_SHOCKABLE,                        ///< start because of a rhythm transition into non shockable
        CPR_STATE_THERAPY_ARTIFACT,                             ///< analysis is banned, maintain therapy mode

        /*!
        * \brief CPR Resume
        * \Remark Clinical CPR Restart sub events
        */
        CPR_RESTART_MANUAL_CANCELLED,                           ///< after the manual cancel during a mode M interruption

        /*!
        * \brief CPR Interrupt
        * \Remark Clinical CPR Interrupt sub events
        */
        CPR_INTERRUPT_MANUAL_BUTTON,                            ///< mode M interrupted by manual button
        CPR_INTERRUPT_ECG_ELECTRODES,                           ///< ECG interrupted by removing electrodes

        /*!
        * \brief CPR Ending.
        * \Remark Clinical CPR End sub events
        */
        CPR_ENDING_TIME_LIMIT_NORMAL,                           ///< end because the series has expired because the therapy time has expired within the typical CPR prompt range
        CPR_ENDING_RESUME_TOO_SHORT,                            ///< end because the therapy time has expired too short to be a true rescue. 
        CPR_ENDING_NO_PADS_TIMEOUT,                             ///< Ended because within the resumed rescue pads  did not reappear in time
        CPR_ENDING_NO_CABLE_TIMEOUT,                            ///< Ended because within the resumed rescue cable did not reappear in time
        CPR_ENDING_SHOCKABLE_RHYTHM,                            ///< Ended because the ECG returning is shockable again
        /// <summary>
        /// CPR_START_SHOCK_BUTTON_TIMEOUT sits after the ending entries even though it is a start
        /// reason, so moving it would change its value.
        /// </summary>
        CPR_START_SHOCK_BUTTON_TIMEOUT,                         ///< start because the shock button wasn't pressed

    }

}
