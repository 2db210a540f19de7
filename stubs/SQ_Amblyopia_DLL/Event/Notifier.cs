// Stand-in for the vendor DLL's SQ_Amblyopia_DLL.Event.Notifier (an event dispatcher keyed by string).
// The project's code only dispatches (TxtTool) and never subscribes, so a dispatch reaches no handler:
// both members have nothing to deliver to, and no subscribe member is offered.
namespace SQ_Amblyopia_DLL.Event
{
    public class Notifier
    {
        public void DispatchCmd(string key, object arg)
        {
        }

        public void DispatchAndRemove(string key, object arg)
        {
        }
    }
}
