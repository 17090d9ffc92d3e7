/*
 * Reveals the text of a UI Text component one character at a time, playing an optional sound for
 * each character. Start saves the text and clears it, then a coroutine types it back in.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AutoType : MonoBehaviour
{
	public float letterPause;
	public AudioClip sound;
	private string word;

	public AutoType()
	{
		letterPause = 0.2f;
	}

	public virtual void Start()
	{
		word = GetComponent<Text>().text;
		GetComponent<Text>().text = string.Empty;
		StartCoroutine(TypeText());
	}

	public virtual IEnumerator TypeText()
	{
		for (int i = 0; i < word.Length; i++)
		{
			GetComponent<Text>().text = GetComponent<Text>().text + word.Substring(i, 1);
			if (sound)
			{
				GetComponent<AudioSource>().PlayOneShot(sound);
			}
			// This is the pause between characters. With the default 0.2, a 10-character string
			// takes about 2 seconds.
			yield return new WaitForSeconds(letterPause);
		}
	}
}
