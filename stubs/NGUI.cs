// Stand-in for the NGUI widgets the scripts use: a label's text, a texture's fill and picture,
// a button's sprite. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UITexture : MonoBehaviour
{
	public float fillAmount = 1;
	public Texture mainTexture;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite = "";
}
