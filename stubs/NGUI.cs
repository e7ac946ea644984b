// Stand-in for NGUI, the UI kit of the menus: only the members that the game's scripts call.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
	public float fillAmount = 1;
}

public class UIButton : MonoBehaviour {
	public string normalSprite, hoverSprite, pressedSprite;
}

public class UIImageButton : MonoBehaviour {
	public string normalSprite, hoverSprite, pressedSprite;
}

public class UIPanel : MonoBehaviour {
	public Transform cachedTransform => transform;
	public GameObject cachedGameObject => gameObject;
}

public class UIScrollView : MonoBehaviour {
	public bool canMoveHorizontally, canMoveVertically;
}

public static class NGUITools {
	// The component on go itself, else on its nearest parent that has one.
	public static T FindInParents<T>(GameObject go) where T : Component {
		for(Transform t = go.transform; t != null; t = t.parent)
			if(t.GetComponent<T>() != null)
				return t.GetComponent<T>();
		return null;
	}
}

// Moves its object's localPosition toward target a part each frame, a larger part for a greater
// strength, until it is there.
public class SpringPanel : MonoBehaviour {
	public Vector3 target;
	public float strength;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength) {
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update() {
		Vector3 left = target - transform.localPosition;
		transform.localPosition = left.magnitude < 0.01f ? target : transform.localPosition + left * System.Math.Min(1, strength * Time.deltaTime);
		enabled = left.magnitude >= 0.01f;
	}
}
