using UnityEngine;

public class ShopController : MonoBehaviour {
	public int currentItem;

	public void ItemByIndex (int index) {
		currentItem = index;
	}
}
