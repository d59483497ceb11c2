/*
 * Types typedMessage into the attached GUIText one character at a time, as a coroutine launched
 * from Start, waiting letterPause seconds between characters and playing an optional sound per
 * letter.
 */
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[System.Serializable]
public class AutoTyper : MonoBehaviour
{
	public float letterPause;

	public AudioClip textSound;

	public string typedMessage;

	public AutoTyper()
	{
		letterPause = 0.2f;
	}

	public virtual void Start()
	{
		StartCoroutine_Auto(TypeText());
	}

	public virtual IEnumerator TypeText()
	{
		int index = 0;
		char[] letters = typedMessage.ToCharArray();
		int count = letters.Length;
		while (index < count)
		{
			// Characters are appended to whatever text the GUIText already holds.
			guiText.text += letters[index];
			// With no clip assigned, typing is silent.
			if (textSound)
			{
				audio.PlayOneShot(textSound);
			}
			yield return new WaitForSeconds(letterPause);
			index++;
		}
	}
}
