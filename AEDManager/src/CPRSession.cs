/*
 * Holds an AEDConfigurationData and a CPRSessions value passed to the constructor, and exposes
 * only the session value as Id.
 */
using System.Windows.Forms;
using System.Resources;

namespace AEDManager
{
    public class CPRSession
    {
        AEDConfigurationData _data;
        CPRSessions _id;

        public CPRSession(AEDConfigurationData data, CPRSessions session)
        {
            _data = data;
            _id = session;
        }

        public CPRSessions Id { get { return _id; } }
    }
}
