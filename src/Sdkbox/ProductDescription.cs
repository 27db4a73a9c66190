/*
 * Serializable product entry: its name, its id and whether it is consumable.
 */
namespace Sdkbox {
	[System.Serializable]
	public struct ProductDescription {
		public string name;
		public string id;
		public bool consumable;
	}
}
