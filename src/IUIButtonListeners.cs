/*
 * Contract for UI objects that attach and detach their button listeners.
 */
using UnityEngine;

public interface IUIButtonListeners 
{
    void AddButtonListeners();
    void RemoveButtonListeners();
}
