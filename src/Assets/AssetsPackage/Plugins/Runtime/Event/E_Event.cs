/*
 * Holds one shared static Notifier and the event names that the config readers dispatch progress
 * and completion on; nameof makes each constant's value equal its own name.
 */
using SQ_Amblyopia_DLL.Event;

namespace JALRERA.Event
{
    public class E_Event
    {
        public static readonly Notifier sNotifier = new Notifier();

        public const string UPDATE_READ_LOCAL_CONFIG = nameof(UPDATE_READ_LOCAL_CONFIG);
        public const string UPDATE_READ_LOCAL_CONFIG_COMPLETE = nameof(UPDATE_READ_LOCAL_CONFIG_COMPLETE);
        public const string UPDATE_ANALY_NET_CONFIG = nameof(UPDATE_ANALY_NET_CONFIG);
        public const string UPDATE_ANALY_NET_CONFIG_COMPLETE = nameof(UPDATE_ANALY_NET_CONFIG_COMPLETE);
    }
}
