// Stand-in for NGUI's widgets the pages use: UILabel, UISprite, UIScrollBar, UIScrollView, UIGrid (with its BetterList).
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UIScrollBar : MonoBehaviour
{
	public float value;
}

public class UIScrollView : MonoBehaviour
{
	/// <summary>Moves the view's content to its scroll bar; the content is blank art, so there is nothing to move.</summary>
	public void UpdatePosition() { }
}

public class UIGrid : MonoBehaviour
{
	public BetterList<Transform> GetChildList()
	{
		BetterList<Transform> list = new BetterList<Transform>();
		for (int i = 0; i < transform.childCount; i++) list.Add(transform.GetChild(i));
		return list;
	}
}

public class BetterList<T>
{
	public T[] buffer = new T[0];
	public int size;


	public void Add(T item)
	{
		if (size == buffer.Length) System.Array.Resize(ref buffer, size * 2 + 8);
		buffer[size++] = item;
	}
}
