/*
 * Only four public UISprite fields; it has no behaviour.
 */
using UnityEngine;

public class levelUImodel : MonoBehaviour
{
	public UISprite selectSprite;
	public UISprite focusSprite;
	public UISprite guoGuanSprite;
	public UISprite luDeng;
}
