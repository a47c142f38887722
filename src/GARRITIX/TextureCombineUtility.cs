using UnityEngine;

namespace GARRITIX
{
    /// <summary>
    /// Packs the main textures of a group of materials into one atlas and returns a material of the
    /// group's shader that uses it.
    /// </summary>
    public static class TextureCombineUtility
    {
        /// <summary>
        /// Where a texture lies in the atlas, in 0..1 atlas coordinates.
        /// </summary>
        public class TexturePosition
        {
            public Texture2D[] textures;
            public Rect        position;
        }

        /// <summary>
        /// Gives out null positions, and returns null, when a material has no main texture to pack.
        /// </summary>
        public static Material combine(Material[] combines, out TexturePosition[] texturePositions, TextureAtlasInfo atlasInfo)
        {
            texturePositions = null;

            Texture2D[] textures = new Texture2D[combines.Length];
            for(int i=0; i<combines.Length; i++)
            {
                textures[i] = combines[i].mainTexture as Texture2D;
                if(textures[i] == null)
                    return null;
            }

            Texture2D atlas = new Texture2D(0, 0);
            atlas.name = "Atlas " + combines[0].shader;
            Rect[] rects = atlas.PackTextures(textures, atlasInfo.padding, atlasInfo.maxAtlasSize);

            texturePositions = new TexturePosition[textures.Length];
            for(int i=0; i<textures.Length; i++)
            {
                texturePositions[i] = new TexturePosition { textures = new[] { textures[i] }, position = rects[i] };
            }

            Material material = new Material(combines[0].shader);
            material.name = atlas.name;
            material.mainTexture = atlas;
            return material;
        }
    }
}
