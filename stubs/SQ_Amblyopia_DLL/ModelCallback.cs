// Stand-in for the vendor DLL's SQ_Amblyopia_DLL.ModelCallback: the envelope of one server line,
// {"protocol": N, "code": 0, "data": "<JSON text>"}, as NetClient.ReceiveCallback reads it.
namespace SQ_Amblyopia_DLL
{
    public class ModelCallback
    {
        public int protocol;
        public int code;
        public string data;
    }
}
