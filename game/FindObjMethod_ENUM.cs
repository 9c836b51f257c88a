/*
 * Gives two choices for finding an object: by tag or by name.
 */
using UnityEngine;

[System.Serializable]
public enum FindObjMethod_ENUM{
    FIND_TAG,
    FIND_NAME
}
