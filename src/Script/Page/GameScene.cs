/*
 * Shows one of six pages at a time. Awake registers this object with GameSceneManager and lists
 * the page fields, and Start opens the page that GlobalData.pageIndex names. Each open method goes
 * through openPage, which hides every other listed page and shows its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameScene : MonoBehaviour
{
		public ModeSelectPage modeSelectPage;

		public SetPage setPage;

		public PlayerSelectPage playerSelectPage;

		public SelectGameLevelPage selectGameLevelPage;

		public SelectGameInningsPage selectGameInningsPage;

		public SelectGameMapPage selectGameMapPage;

		private List<PageBase> pageList = new List<PageBase> ();

		void Awake ()
		{
				GameSceneManager.GetInstance ().setGameScene (this);
				// The list is filled in Awake, so it is complete before Start opens a page through
				// it.
				pageList.Add (modeSelectPage);
				pageList.Add (setPage);
				pageList.Add (playerSelectPage);
				pageList.Add (selectGameLevelPage);
				pageList.Add (selectGameInningsPage);
				pageList.Add (selectGameMapPage);
		}

		void Start ()
		{
				// Only the level and innings pages are chosen here; any other value, including the
				// default MODESELECTPAGE, opens the mode select page.
				switch (GlobalData.pageIndex) {
				case PageIndexEnum.SELECTGAMELEVELPAGE:
						openSelectGameLevelPage ();
						break;
				case PageIndexEnum.SELECTGAMEINNINGSPAGE:
						openPage (selectGameInningsPage);
						break;
				default:
						openModeSelectPage ();
						break;
				}
		}

		public void openModeSelectPage ()
		{
				openPage (modeSelectPage);
		}

		public void openSetPage ()
		{
				openPage (setPage);
		}

		public void openPlayerSelectPage ()
		{
				openPage (playerSelectPage);
		}

		public void openSelectGameLevelPage ()
		{
				openPage (selectGameLevelPage);
		}

		public void openSelectGameMapPage ()
		{
				openPage (selectGameMapPage);
		}

		private void openPage (PageBase _page)
		{
				for (int i = 0; i < pageList.Count; i++) {
						if (pageList [i] != _page) {
								pageList [i].setPageHide ();
						}
				}
				_page.setPageShow ();
		}
}
