/*
 * Holds a shader property name with a flag marking it as normal; the constructor sets both fields.
 */
using UnityEngine;
using SimpleJSON;

namespace GARRITIX.Old{
	[System.Obsolete("This Class is obsolete")]
	[System.Serializable]
	public class ShaderProperties{
	    public bool markAsNormal;
	    public string propertyName;

		public ShaderProperties(bool normal, string name){
	       markAsNormal = normal;
	       propertyName = name;
	    }
	}
}
