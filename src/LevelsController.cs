/*
 * Keeps one LevelsController alive across scene loads and uses it to switch to scenes named
 * "Level" plus a number. Awake destroys any newer copy and marks the first one with
 * DontDestroyOnLoad. The two load methods are coroutines: they show LoadingDialog, wait a quarter
 * second, update currentLevel and then load the scene. SelectLevel sets currentLevel and opens the
 * playerSelect scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelsController : MonoBehaviour
{
		public  int numLevels;
		public int currentLevel;
        public  GameObject LoadingDialog;
		public   virtual void  Awake ()
		{
			// The count includes this instance, so anything above one means an earlier kept copy
			// exists and this new GameObject is removed.
			if (Object.FindObjectsOfType(this.GetType()).Length > 1) {
				Debug.Log("destroying this duplicate of LevelsController");
				Object.Destroy(this.gameObject);
			}
			else Object.DontDestroyOnLoad(this.gameObject);
		}
		public   virtual void  Start ()
		{
            Debug.Log("LevelsController has started");
            HideLoadingDialog();
		}

        public   virtual IEnumerator  LoadNextLevel ()
		{
             LoadingDialog.SetActive(true);
             // The short wait lets the dialog appear before the blocking load; nothing runs unless
             // the caller uses StartCoroutine.
             yield return new WaitForSeconds(0.25F);
             currentLevel++;
             Debug.Log("levelscontroller is loading next level. "+currentLevel);
             Application.LoadLevel ( "Level" + currentLevel );
		}

        public   virtual IEnumerator  LoadLevel ( int destinationNum )
		{
            LoadingDialog.SetActive(true);
            yield return new WaitForSeconds(0.25F);
            // Level 0 is treated as the first level, so LoadLevel(0) sets currentLevel to 1 and
            // loads Level1.
            if (destinationNum==0) destinationNum=1;
            currentLevel=destinationNum;
            Debug.Log("levelscontroller is loading level " + destinationNum);
            Application.LoadLevel ( "Level" + destinationNum );
		}

        public   virtual void  SelectLevel ( int destinationNum)
        {
            LoadingDialog.SetActive(true);
            // Records the target without loading it; the playerSelect scene opens instead.
            currentLevel=destinationNum;
            Application.LoadLevel ( "playerSelect" );
        }

        public   virtual void  ShowLoadingDialog ()
        {
            Debug.Log("show loading");
            LoadingDialog.SetActive(true);            
        }
        public   virtual void  HideLoadingDialog ()
        {
            Debug.Log("hide loading");
            LoadingDialog.SetActive(false);
        }
}
