/*
 * Lists the button layouts a selection screen can use, numbered from zero.
 */
using UnityEngine;
using UnityEngine.UI;


public enum SelectionScreenButtonsType
	{
		SimpleButtons,
		ScrollableButtons,
		ExtraOption1,
		ExtraOption2,
		ExtraOption3,
		CustomIndex
	}
