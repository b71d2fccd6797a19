/*
 * Localizes one UI Text and the shared status strings. Start writes rus into the sibling Text when
 * the system language is Russian, and eng otherwise.
 */
using UnityEngine;

[System.Serializable]
public class Lang : MonoBehaviour {
	public string eng = "";
	public string rus = "";
	
	/// <summary>
	/// These static strings keep their English values until some Lang component's Start replaces
	/// them, so other code sees Russian only after that has run.
	/// </summary>
	[System.NonSerialized]
	public static string strLoading = "Loading...";
	[System.NonSerialized]
	public static string strConnectionFiled = "Warning!\nConnection Filed";
	[System.NonSerialized]
	public static string strUploading = "Uploading...";
	[System.NonSerialized]
	public static string strUploadFiled = "Upload Failed";
	[System.NonSerialized]
	public static string strUploadComplete = "Upload Complete";
	[System.NonSerialized]
	public static string strDistance = "Distance";
		
	public virtual void Start () {
		if (Application.systemLanguage == SystemLanguage.Russian) { 
		((UnityEngine.UI.Text)GetComponent(typeof(UnityEngine.UI.Text))).text = rus; 
		strLoading = "Загрузка...";
		strConnectionFiled = "Внимание!\nСоединение потеряно";
		strUploading = "Отправка...";
		strUploadFiled = "Сбой при отправке";
		strUploadComplete = "Рекорд отправлен";
		strDistance = "Расстояние";
		}
		else ((UnityEngine.UI.Text)GetComponent(typeof(UnityEngine.UI.Text))).text = eng;
	}
	
	public virtual void Update () {
	
	}
}
