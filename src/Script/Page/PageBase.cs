using UnityEngine;

public class PageBase : MonoBehaviour
{
	
	
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
		}

		public virtual void initData ()
		{
		
		}
		
		public virtual void setPageShow ()
		{
				//SetActive recursively
				NGUITools.SetActive (this.gameObject, true);
				pageInit ();
		}
		
		public virtual void setPageHide ()
		{
				//SetActive recursively
				NGUITools.SetActive (this.gameObject, false);
		}

		public virtual void pageInit ()
		{
		
		}
}
