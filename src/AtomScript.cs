/*
 * Tags an atom with the face part it shapes; TYPE_HAIR sits after TYPE_MAX, outside the face
 * loops.
 */
using UnityEngine;

public class AtomScript : MonoBehaviour
{
    public enum AtomType
    {
        TYPE_RIGHT_EYE,
        TYPE_LEFT_EYE,
        TYPE_NOSE,
        TYPE_MOUSE,
        TYPE_FACE_BASE,
        TYPE_MAX,

        TYPE_HAIR,
    }
    public AtomType mType;
    public float mID = 0;
}
