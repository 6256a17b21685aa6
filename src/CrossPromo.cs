/*
 * Downloads an XML game list chosen by platform, picks the game whose id matches a random number
 * from 1 to 3, and fills the promo text and thumbnail from it. The canvas group stays invisible
 * from Start until the thumbnail loads, so nothing shows after a failed download or when no game
 * matches. goPromoGame opens the chosen game's link.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
public class CrossPromo : MonoBehaviour {

	//GENERAL
	int id;
	string promoText;
	string thumbURL;
	string link;
	
	//XML
	public string crossPromoXMLUrlIOS = "http://domain.com/CrossPromoiOS.xml";
	public string crossPromoXMLUrlWeb = "http://domain.com/CrossPromoWeb.xml";
	public string crossPromoXMLUrlAndroid = "http://domian.com/CrossPromoAndroid.xml";


	// Use this for initialization
	IEnumerator Start () {
		
		this.GetComponent<CanvasGroup>().alpha = 0;
		WWW www;
		
		//SETUP XML
		if(Application.platform == RuntimePlatform.Android) {
			www = new WWW (crossPromoXMLUrlAndroid);
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			www = new WWW (crossPromoXMLUrlIOS);
		} else {
			www = new WWW (crossPromoXMLUrlWeb);
		}
		
		// Start runs as a coroutine and waits here for the download before parsing.
		yield return www;
		
		  if (www.error == null) {
        	Debug.Log("Loaded following XML " + www.text);
            XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(www.text);
			// Only game elements directly under a root games element are considered.
			ProcessGames(xmlDoc.SelectNodes("games/game"));
		} else {
        	Debug.Log("ERROR: "+www.error);
    	}
	}
	
	void ProcessGames(XmlNodeList nodes){
		// Flooring a value from 1 to 3.99 gives 1, 2 or 3; for example, 2.7 becomes 2.
		double randomGame = System.Math.Floor(Random.Range(1f,3.99f));
		foreach(XmlNode node in nodes){
			// If several games share the picked id, each match overwrites the fields and starts
			// another thumbnail load.
			if(randomGame == System.Convert.ToInt16(node.Attributes.GetNamedItem("id").Value)){
				promoText = node.SelectSingleNode("promoText").InnerText;
				thumbURL = node.SelectSingleNode("thumbURL").InnerText;
				link = node.SelectSingleNode("Link").InnerText;
				
				// The label is found by its object name in the scene.
				GameObject.Find("PromoText").GetComponent<Text>().text = promoText;
				
				StartCoroutine("setThumb");
				
			}
		}
	}

	IEnumerator setThumb() {
		print("setting thumb image");
		WWW www = new WWW(thumbURL);
		print("loading thumb image " + www.progress);
		
		yield return www;
		print("thumb done loading.. setting now");
		GameObject.Find("PromoImage").GetComponent<RawImage>().texture = www.texture;
		// The promo becomes visible only after the texture is applied.
		this.GetComponent<CanvasGroup>().alpha = 1;
	}
	
	public void goPromoGame() {
		print ("Going to promoted game.");
		Application.OpenURL(link);
	}
	
	
}
