using System.Collections.Generic;
using UnityEngine;

namespace GARRITIX
{
    /// <summary>
    /// Merges mesh instances into as few meshes as the vertex limit allows.
    /// </summary>
    public static class MeshCombineUtility
    {
        public const int vertexLimit = 65000;

        /// <summary>
        /// One submesh of a mesh, placed by a matrix. A value type, so a filled-in instance can be
        /// added once per submesh.
        /// </summary>
        public struct MeshInstance
        {
            public Mesh      mesh;
            public int       subMeshIndex;
            public Matrix4x4 transform;
        }

        /// <summary>
        /// Moves each instance's vertices by its matrix, keeps its UV sets and its submesh's
        /// triangles, and starts a new mesh before the vertex limit is passed.
        /// </summary>
        public static Mesh[] Combine(MeshInstance[] combines)
        {
            List<Mesh>    meshes    = new List<Mesh>();
            List<Vector3> vertices  = new List<Vector3>();
            List<Vector2> uv        = new List<Vector2>();
            List<Vector2> uv1       = new List<Vector2>();
            List<Vector2> uv2       = new List<Vector2>();
            List<int>     triangles = new List<int>();

            foreach(MeshInstance combine in combines)
            {
                Vector3[] meshVertices = combine.mesh.vertices;

                if(vertices.Count > 0 && vertices.Count + meshVertices.Length > vertexLimit)
                {
                    meshes.Add(Build(vertices, uv, uv1, uv2, triangles));
                    vertices  = new List<Vector3>();
                    uv        = new List<Vector2>();
                    uv1       = new List<Vector2>();
                    uv2       = new List<Vector2>();
                    triangles = new List<int>();
                }

                int offset = vertices.Count;
                foreach(Vector3 vertex in meshVertices)
                    vertices.Add(combine.transform.MultiplyPoint(vertex));

                // A missing UV set is filled with zeros, so every set stays in step with the vertices.
                uv.AddRange(Channel(combine.mesh.uv, meshVertices.Length));
                uv1.AddRange(Channel(combine.mesh.uv1, meshVertices.Length));
                uv2.AddRange(Channel(combine.mesh.uv2, meshVertices.Length));

                foreach(int index in combine.mesh.GetTriangles(combine.subMeshIndex))
                    triangles.Add(index + offset);
            }

            if(vertices.Count > 0)
                meshes.Add(Build(vertices, uv, uv1, uv2, triangles));

            return meshes.ToArray();
        }

        static Vector2[] Channel(Vector2[] channel, int count)
        {
            return channel.Length == count ? channel : new Vector2[count];
        }

        static Mesh Build(List<Vector3> vertices, List<Vector2> uv, List<Vector2> uv1, List<Vector2> uv2, List<int> triangles)
        {
            Mesh mesh = new Mesh();
            mesh.name      = "Combined Mesh";
            mesh.vertices  = vertices.ToArray();
            mesh.uv        = uv.ToArray();
            mesh.uv1       = uv1.ToArray();
            mesh.uv2       = uv2.ToArray();
            mesh.triangles = triangles.ToArray();
            return mesh;
        }
    }
}
