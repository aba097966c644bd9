// Stand-in for the UI kit's widgets (UISprite, UILabel, UIFilledSprite, UIStretch): nothing is
// drawn; each keeps what the game sets for the host's screen to print.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
}

public class UIFilledSprite : UISprite
{
    public float fillAmount = 1;
}

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UIStretch : MonoBehaviour
{
    // Stretches its object over the whole screen, in the UI root's pixel units.
    public void Resize()
    {
        transform.localScale = new Vector3(Screen.width, Screen.height, 1);
    }
}
