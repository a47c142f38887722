using UnityEngine;

namespace GARRITIX.Old
{
    /************************************************************
    Combines meshes into a seperate game object grouping by each
    material the meshFilter has.
    */

    [AddComponentMenu("Mesh/Optimized Combine Children")]
    [System.Obsolete("This Class is obsolete")]
    public class OptimizedCombineChildren : MonoBehaviour
    {
        //use grpahics settings on textures?
        public TextureAtlasInfo           textureAtlasProperties;

        /// <summary>
        /// Runs once. It groups enabled child meshes by shader name and then by material, atlases
        /// each shader group's textures, builds combined children under a new parent, then removes
        /// the originals.
        /// </summary>
        private void Start()
        {
            //initialisation
            MeshFilter[]                        meshFilters       = this.GetComponentsInChildren<MeshFilter>();
            // World-to-local of this object times each child's local-to-world gives each mesh's
            // placement relative to this object. That lines the combined meshes up under a parent
            // set to this object's position and rotation.
            Matrix4x4                           myTransform       = this.transform.worldToLocalMatrix;

            //create dictionary to store material and meshFilter structure in
            System.Collections.Generic.Dictionary< string, System.Collections.Generic.Dictionary < Material, System.Collections.Generic.List <MeshCombineUtility.MeshInstance>>> shaderMaterialList = new System.Collections.Generic.Dictionary< string, System.Collections.Generic.Dictionary< Material, System.Collections.Generic.List< MeshCombineUtility.MeshInstance>>>(); 		
            // Meshes of groups that could not be atlased; their filters and renderers are kept.
            System.Collections.Generic.List< Mesh> uncombined = new System.Collections.Generic.List< Mesh>();

            //create a grouping table
            foreach (MeshFilter meshFilter in meshFilters)
            {
                // Children with no renderer, or a disabled one, are left out of every group.
                if(meshFilter.renderer == null || !meshFilter.renderer.enabled)
                    continue;
        
                if(meshFilter.mesh == null)
                    continue;

                //reset mesh instance
                MeshCombineUtility.MeshInstance       instance           = new MeshCombineUtility.MeshInstance();
                instance.mesh = meshFilter.mesh;
                instance.transform = myTransform * meshFilter.transform.localToWorldMatrix;

                //create array of shared material and their number
                Material[] materials = meshFilter.renderer.sharedMaterials;

                for(int m=0; m< materials.Length; m++)
                {
                    // If a renderer has more materials than its mesh has submeshes, the extra
                    // materials map to the last submesh. For example, 3 materials on 2 submeshes
                    // give indices 0, 1, 1.
                    instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount-1);

                    // The outer key is the shader's string form, so every material using one
                    // shader lands in the same group and gets one atlas.
                    if(!shaderMaterialList.ContainsKey(materials[m].shader.ToString()))
                        shaderMaterialList[materials[m].shader.ToString()] = new System.Collections.Generic.Dictionary< Material, System.Collections.Generic.List< MeshCombineUtility.MeshInstance>>();

                    if(!shaderMaterialList[materials[m].shader.ToString()].ContainsKey(materials[m]))
                        //create new list to add to dictionary
                        shaderMaterialList[materials[m].shader.ToString()][materials[m]] = new System.Collections.Generic.List< MeshCombineUtility.MeshInstance>();

                    //seperate meshes in their component material faces
                    shaderMaterialList[materials[m].shader.ToString()][materials[m]].Add(instance);
                }
            }


            //combine mesh matieral group into new parent objects
            foreach (System.Collections.Generic.KeyValuePair< string, System.Collections.Generic.Dictionary< Material, System.Collections.Generic.List< MeshCombineUtility.MeshInstance>>> shaderMaterialGroup in shaderMaterialList)
            {
                //get list of materials off current group
                Material[]   materials = new Material[shaderMaterialGroup.Value.Keys.Count];

                //parse dictionary to build list
                int materialIndex = 0;
                // The materials array follows the dictionary's enumeration order, the same order
                // the loop below walks.
                foreach (System.Collections.Generic.KeyValuePair< Material, System.Collections.Generic.List< MeshCombineUtility.MeshInstance>> combineGroup in shaderMaterialGroup.Value)
                {
                    materials[materialIndex] = combineGroup.Key;
                    materialIndex++;
                }

                //get some transform / texture atlas related properties
                Material combinedMaterial = TextureCombineUtility.combine(materials, out TextureCombineUtility.TexturePosition[] textureAtlasLocations, textureAtlasProperties);                

                // A null location array means this group could not be atlased. Its meshes are not
                // combined, so the cleanup at the end of Start leaves their filters and renderers.
                if(textureAtlasLocations == null)
                {
                    //oh no, this group were not combineable
                    foreach (System.Collections.Generic.List< MeshCombineUtility.MeshInstance> instances in shaderMaterialGroup.Value.Values)
                        foreach (MeshCombineUtility.MeshInstance instance in instances)
                            uncombined.Add(instance.mesh);
                    continue;
                }

                System.Collections.Generic.List< MeshCombineUtility.MeshInstance> combinedMeshInstances = new System.Collections.Generic.List< MeshCombineUtility.MeshInstance>();

                //create List of combined mesh instances from current material group
                foreach (System.Collections.Generic.KeyValuePair< Material, System.Collections.Generic.List< MeshCombineUtility.MeshInstance>> combineGroup in shaderMaterialGroup.Value)
                {
                    //look for correct unity generated texture atlas location 
                    TextureCombineUtility.TexturePosition texturePosition = textureAtlasLocations[0];		//for single texture atlas defaul to base location

                    // The material's main texture is matched by name against the first texture of
                    // each atlas rectangle. With no match, the first rectangle is used.
                    for(int i=0; i<textureAtlasLocations.Length; i++)
                    {
                        if(combineGroup.Key.mainTexture.name == textureAtlasLocations[i].textures[0].name)
                        {
                            texturePosition = textureAtlasLocations[i];
                            break;
                        }
                    }


                    for(int k=0; k<combineGroup.Value.Count; k++)
                    {
                        // Each instance gets its own copy of the mesh, so a mesh in several material
                        // groups is moved into each group's rectangle once, from its own UVs.
                        MeshCombineUtility.MeshInstance copy = combineGroup.Value[k];
                        copy.mesh = (Mesh)Instantiate(copy.mesh);
                        combineGroup.Value[k] = copy;

                        //--------adjust mesh instance to use correct atlas uvs----------
                        Vector2[]   uvs = combineGroup.Value[k].mesh.uv;

                        for(int j=0; j<uvs.Length; j++)
                        {
                            // Moves a 0..1 UV into the atlas rectangle. For example, x = 0.5,
                            // width = 0.25 and u = 0.4 give 0.5 + 0.1 = 0.6.
                            uvs[j].x = texturePosition.position.x + (uvs[j].x * texturePosition.position.width);
                            uvs[j].y = texturePosition.position.y + (uvs[j].y * texturePosition.position.height);
                        }

                        //copy back the vectors
                        combineGroup.Value[k].mesh.uv = uvs;
                        // The same remap is applied to uv1 and uv2. An empty channel skips its
                        // loop and is written back unchanged.
                        uvs = combineGroup.Value[k].mesh.uv1;

                        for(int j=0; j<uvs.Length; j++)
                        {
                            uvs[j].x = texturePosition.position.x + (uvs[j].x * texturePosition.position.width);
                            uvs[j].y = texturePosition.position.y + (uvs[j].y * texturePosition.position.height);
                        }

                        combineGroup.Value[k].mesh.uv1 = uvs;
                        uvs = combineGroup.Value[k].mesh.uv2;

                        for(int j=0; j<uvs.Length; j++)
                        {
                            uvs[j].x = texturePosition.position.x + (uvs[j].x * texturePosition.position.width);
                            uvs[j].y = texturePosition.position.y + (uvs[j].y * texturePosition.position.height);
                        }

                        combineGroup.Value[k].mesh.uv2 = uvs;

                        combinedMeshInstances.Add(combineGroup.Value[k]);
                    }
                }
    
                //update and assign uvs in mesh instances
                // Combine can return several meshes, and each one gets its own child object below.
                Mesh[] combinedMeshes                                     = MeshCombineUtility.Combine(combinedMeshInstances.ToArray());     //magically combines all the new meshes together

                // The shader key goes into the name, so each shader group gets its own parent.
                GameObject parent = new GameObject($"Combined {this.gameObject.name} {shaderMaterialGroup.Key} Mesh Parent")
                {
                    transform =
                    {
                        position = this.transform.position,
                        rotation = this.transform.rotation
                    }
                };


                for(int childNumber = 0; childNumber< combinedMeshes.Length; childNumber++)
                {
                    // The child takes this object's tag and layer so that tag lookups and
                    // layer-based culling treat it like the original.
                    GameObject child = new GameObject("Combined " + this.gameObject.name + " Mesh")
                    {
                        transform =
                        {
                            parent          = parent.transform,
                            localScale      = Vector3.one,
                            localRotation   = Quaternion.identity,
                            localPosition   = Vector3.zero
                        },
                        tag = this.gameObject.tag,
                        layer = this.gameObject.layer
                    };

                    MeshFilter      mf = child.AddComponent< MeshFilter>();
                    child.AddComponent<MeshRenderer>();       //this function takes care of renderer adding!
                    // Every child from this group shares the one atlas material returned by
                    // combine.
                    child.renderer.sharedMaterial = combinedMaterial;
                    mf.mesh = combinedMeshes[childNumber];
                }
            }

            //kill meshFilters and renderers
            foreach (MeshFilter meshFilter in meshFilters)
            {
                if(uncombined.Contains(meshFilter.mesh))
                    continue;

                // Destroy takes effect at the end of the frame, after the combined objects already
                // exist.
                Destroy(meshFilter);
            }

            foreach (Renderer eachRenderer in this.GetComponentsInChildren<Renderer>())
            {
                MeshFilter filter = eachRenderer.GetComponent<MeshFilter>();
                if(filter != null && uncombined.Contains(filter.mesh))
                    continue;

                // The original renderers are switched off so they no longer draw alongside the
                // combined copies.
                eachRenderer.enabled = false;		//check it is disabled or will slow us down (render it's meshFilter every frame)
            }
        }
    }
}
