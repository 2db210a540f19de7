using ILRuntime.Runtime.Enviorment;
using UnityEngine;

/// <summary>
/// Registered with RegisterValueTypeBinder so that hot-fix code passes UnityEngine.Quaternion without boxing.
/// </summary>
public class QuaternionBinder : ValueTypeBinder<Quaternion>
{
}
