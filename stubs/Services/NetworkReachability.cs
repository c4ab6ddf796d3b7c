// Part of the engine stand-in: UnityEngine.NetworkReachability, how the device reaches the network.
namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }
}
