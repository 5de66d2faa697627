/*
 * Relays control setting changes: each On method raises its event only when a subscriber is
 * attached, so calls with no listeners do nothing.
 */
using UnityEngine;
using System;

public class OperationManager : SingletonMonoBehavior<OperationManager>
{
    public Action onRockerStateChangeEvent;
    public Action onSensitivityChangeEvent;

    public void OnRockerStateChange()
    {
        if(onRockerStateChangeEvent != null)
        {
            onRockerStateChangeEvent();
        }
    }

    public void OnSensitivityChange()
    {
        if (onSensitivityChangeEvent != null)
        {
            onSensitivityChangeEvent();
        }
    }
}
