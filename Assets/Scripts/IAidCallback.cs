/*
 * Declares a callback contract whose single method receives its parameters as a JSON string.
 */
using UnityEngine;

public interface IAidCallback
{
    void CallbackAction(string iJsonParameters);
}
