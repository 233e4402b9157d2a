using UnityEngine;

public class OpenUrl : MonoBehaviour
{
    public enum SocialMediaType
    {
        Twitter,
        Instagram
    }

    public SocialMediaType _socialMediaType;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Opens the page for the selected network through Application.OpenURL. Any other enum value
    /// does nothing.
    /// </summary>
    public void OpenPage()
    {
        switch (_socialMediaType)
        {
            case SocialMediaType.Instagram:
                Application.OpenURL("https://www.instagram.com/example.studio/");
                break;
            case SocialMediaType.Twitter:
                Application.OpenURL("https://twitter.com/ExampleStudio");
                break;
        };
    }

}
