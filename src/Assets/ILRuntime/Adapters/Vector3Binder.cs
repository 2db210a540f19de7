using ILRuntime.Runtime.Enviorment;
using UnityEngine;

/// <summary>
/// Registered with RegisterValueTypeBinder so that hot-fix code passes UnityEngine.Vector3 without boxing.
/// </summary>
public class Vector3Binder : ValueTypeBinder<Vector3>
{
}
