using System;
using System.Reflection;
using UnityEngine;

    /// <summary>
    /// 网络监听器条目结构.
    /// </summary>
    struct NetworkListenerItem
    {

    #region member variables
    /// <summary>
    /// 事件回调对象.
    /// </summary>
    public INetworkListener cbTarget;

    /// <summary>
    /// 回调方法.
    /// </summary>
    public MethodInfo cbMethod;

    /// <summary>
    /// 回调函数参数的类型，和回调函数的第二个参数类型相同.
    /// </summary>
    public Type cbType;
    #endregion

    #region public methods
    /// <summary>
    /// 构造.
    /// </summary>
    /// <param name="obj">回调对象</param>
    /// <param name="method">回调方法</param>
    /// <param name="type">回调参数类型</param>
    public NetworkListenerItem(INetworkListener obj, MethodInfo method, Type type)
    {
        // Item pairs a listener with one handler method and the payload type the message is
        // decoded into before the call.
        cbTarget = obj;
        cbMethod = method;
        cbType = type;
    }
    #endregion
}
