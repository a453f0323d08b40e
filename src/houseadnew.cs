/*
 * Shows a downloaded banner on an NGUI UITexture and follows its link when clicked. Start launches
 * loadbanner, which requests banner info, splits the reply into a click URL and an image URL,
 * downloads the image into one reused texture and assigns it. A click runs makeclick, which
 * fetches the real target from the stored click URL. It opens the target only if it is an absolute
 * http or https address, then schedules a fresh banner after five seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[AddComponentMenu("NGUI/Interaction/Button")]
public class houseadnew : UIButtonColor
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
    public int timer = 0;
    public bool destroyads = false;
	Texture2D bannerimg;
	string bannerurl;
	bool loadedinfo;
	float ratioscale;
	float newObjectWidth;
	float newObjectHeight;
    string bannerid = "YOUR_BANNER_ID";

    public int bwidth = 200;
    public int bheight = 166;

    public float bxp = .75f;
    public float byp = .4f;
	   
	void Start () 
	{
        // Renames the transform four levels up, so the object needs at least four ancestors.
        transform.parent.parent.parent.parent.name = "housead";
        StartCoroutine(loadbanner());
	}

    private void OnClick()
    {
        print("click");
        StartCoroutine(makeclick());
    }

    IEnumerator loadbanner()
    {
        print(" loadhttp://ads.example/md.request.php?s=" + bannerid + "&o=YOUR_OWNER_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
        WWW www = new WWW("http://ads.example/md.request.php?s=" + bannerid + "&o=YOUR_OWNER_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
        yield return www;
        // A reply like "a-vg-b-vg-c" splits into three parts. With fewer than three parts, the
        // previous banner and click URL stay unchanged.
        if(www.text.Split(new string[] { "-vg-" }, StringSplitOptions.None).Length < 3)
        {
            yield break;
        }
        string[] arr = www.text.Split(new string[] { "-vg-" }, StringSplitOptions.None);
        // Part 1 is kept for makeclick and part 2 is the image address. Any parts after index 2
        // are ignored.
        bannerurl = arr[1];
        www = new WWW(arr[2]);
        // LoadImageIntoTexture replaces the size given here with the downloaded image's size. Later
        // banners load into the same texture.
        if (bannerimg == null)
            bannerimg = new Texture2D(300, 250, TextureFormat.ARGB32, false);
        yield return www;
        www.LoadImageIntoTexture(bannerimg);
        // resize banner calculations
        print("start " + Screen.width);
        // Display size comes from the inspector values bwidth and bheight, not from the size of
        // the downloaded image.
        newObjectWidth = bwidth;
        newObjectHeight = bheight;
        loadedinfo = true;
        print("loadbanner");
        GetComponent<UITexture>().mainTexture = bannerimg;
    }

    IEnumerator makeclick()
    {
        WWW www = new WWW(bannerurl + "&givelink=1");
        yield return www;
        // Trim removes surrounding whitespace and newlines that would make the URI check fail.
        string link = www.text.Trim();
        if (IsWebUrl(link))
        {
            Application.OpenURL(link);
        }
        // Runs whether or not a link opened, so every click leads to a banner reload.
        StartCoroutine(loadnewbanner());
    }

    /// <summary>
    /// Returns true only for absolute URIs with the http or https scheme. Relative paths, other
    /// schemes and unparsable text return false.
    /// </summary>
    private static bool IsWebUrl(string url)
    {
        Uri uri;
        return Uri.TryCreate(url, UriKind.Absolute, out uri)
            && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }

    IEnumerator loadnewbanner()
    {
        // Waits five seconds before loadbanner requests the next banner.
        yield return new WaitForSeconds(5);
        StartCoroutine(loadbanner());
    }
}
