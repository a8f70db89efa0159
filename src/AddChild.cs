/*
 * Declares an empty ScriptableObject type with no members of its own.
 */
using UnityEngine;
using UnityEditor;

public class AddChild : ScriptableObject{

}
