/*
 * Holds one process-wide real-time monitoring state in a static property, shared by every caller.
 * Its initial value is DISABLED, because that member is 0. The setter writes only when the value
 * differs and raises no notification.
 */
namespace valviRel.common_lib.Model.RealTimeUserControl
{
    public enum REAL_TIME_STATUS
    {
        DISABLED = 0,
        ONLINE_START,
        ONLINE_PAUSE,
        OFFLINE,
        // Namen in valviRel: RT_STOPED = gestoppt, Start moeglich; NOT_CONNECTED = keine Messung moeglich;
        // COMMAND_AVAILABLE = Geraet verbunden, Start moeglich (nur aus NOT_CONNECTED gesetzt)
        RT_NO_RT = DISABLED,
        RT_ACTIVE = ONLINE_START,
        RT_PAUSED = ONLINE_PAUSE,
        RT_STOPED = OFFLINE,
        NOT_CONNECTED = DISABLED,
        COMMAND_AVAILABLE = OFFLINE
    }

    //--- Statische Klasse Realtimeüberwachung
    public static class RealTimeStatusClass
    {
        private static REAL_TIME_STATUS _RealTimeStatus;
        public static REAL_TIME_STATUS RealTimeStatus
        {
            get
            {
                return _RealTimeStatus;
            }
            set
            {
                if (_RealTimeStatus != value)
                {
                    _RealTimeStatus = value;
                }
            }
        }
    }
}
