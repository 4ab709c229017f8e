/*
 * Declares an abstract class with no members.
 */
using UnityEngine;

public abstract class UIHandler
{

}
