using Photon.Pun;

namespace ILRuntimeAdapter
{
    /// <summary>
    /// A view that Photon instantiates over the network; hot-fix views implement it through IPhotonInstantiateViewAdapter.
    /// </summary>
    public interface IPhotonInstantiateView
    {
        void OnPhotonInstantiate(PhotonMessageInfo info);
    }
}
