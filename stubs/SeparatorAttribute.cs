// Stand-in for the inspector heading attribute on PlayManager's and TrailerManager's fields; it
// only marks the field.
using UnityEngine;

public class SeparatorAttribute : PropertyAttribute
{
    public SeparatorAttribute(string title)
    {
    }
}
