/*
 * Holds a screenshot size with an optional label, serialized to XML as width, height and label
 * attributes.
 */
using System.Xml.Serialization;

[System.Serializable]
public class ShotSize {
    [XmlAttribute("width")]
    public int width;
    [XmlAttribute("height")]
    public int height;
    [XmlAttribute("label")]
    public string label = string.Empty;

    /// <summary>
    /// XmlSerializer needs this public parameterless constructor.
    /// </summary>
    public ShotSize() {
    }

    public ShotSize(int x, int y) {
        width = x;
        height = y;
    }
    public override string ToString() {
        return '(' + width.ToString() + ',' + height.ToString() + ')';
    }

    /// <summary>
    /// A 1920 by 1080 size gives "1920x1080", while ToString gives "(1920,1080)".
    /// </summary>
    public string GetFileNameBase() {
        return width.ToString() + "x" + height.ToString();
    }
}
