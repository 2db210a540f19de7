using ILRuntime.Runtime.Enviorment;
using UnityEngine;

/// <summary>
/// Registered with RegisterValueTypeBinder so that hot-fix code passes UnityEngine.Vector2 without boxing.
/// </summary>
public class Vector2Binder : ValueTypeBinder<Vector2>
{
}
