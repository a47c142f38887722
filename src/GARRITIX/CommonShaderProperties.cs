/*
 * Names of common texture slots in Unity shaders, plus an Other entry.
 */
using UnityEngine;

namespace GARRITIX
{
    [System.Serializable]
    public enum CommonShaderProperties
    {
        _MainTex,
        _BumpMap,
        _Cube,
        _DecalTex,
        _Detail,
        _ParallaxMap,
        Other
    };
}
