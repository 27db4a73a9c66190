/*
 * Returns the first direct child of a transform whose tag matches, or null if none matches.
 * Looping over a Transform visits only its immediate children, so grandchildren are never checked.
 */
using UnityEngine;

public class UtilityFunctions : MonoBehaviour {

	public static GameObject GetChildUsingTag( Transform parentObject, string comparingTag){

	
		foreach(Transform  child in parentObject)
		{
			if(child.gameObject.CompareTag(comparingTag))
			{
			return child.gameObject;
				
			}
			
		}
		
		return null;
	}
}
