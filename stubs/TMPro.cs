// Stands in for TextMesh Pro, which is not rebuilt.
using UnityEngine;

namespace TMPro;

public class TMP_Text : Component
{
    public Color color;
}
