/*
 * PropertyAttribute placed on tag string fields such as comparingTag, carrying one option flag.
 */
using UnityEngine;

public class TagSelectorAttribute : PropertyAttribute {

	public bool UseDefaultTagFieldDrawer = false;
}
