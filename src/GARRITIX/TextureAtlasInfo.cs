using UnityEngine;

namespace GARRITIX
{
    /// <summary>
    /// Settings for the texture atlas that TextureCombineUtility.combine builds.
    /// </summary>
    [System.Serializable]
    public class TextureAtlasInfo
    {
        // Pixels left between packed textures.
        public int padding = 1;
        // The atlas grows no wider than this.
        public int maxAtlasSize = 4096;
    }
}
