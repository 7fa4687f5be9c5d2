// Stands in for Unity's UnityEngine.UI: the Text the score is shown in.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}
