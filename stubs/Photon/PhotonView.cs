// Stand-in for Photon PUN classic: PhotonView (RPCs by method name) and Photon.MonoBehaviour. Not the real library.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

/// <summary>
/// Names an object across the room's clients by viewID; RPCs call its [PunRPC] methods.
/// A view whose viewID is not set gets the next free scene id when it wakes.
/// </summary>
public class PhotonView : UnityEngine.MonoBehaviour
{
    static readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();
    static int lastSceneViewID;

    public int ownerId;
    int viewIdField;

    public int viewID
    {
        get { return viewIdField; }
        set
        {
            PhotonView registered;
            if (views.TryGetValue(viewIdField, out registered) && registered == this)
            {
                views.Remove(viewIdField);
            }
            viewIdField = value;
            if (value != 0)
            {
                views[value] = this;
            }
        }
    }

    public bool isMine
    {
        get { return ownerId == PhotonNetwork.player.ID || (ownerId == 0 && PhotonNetwork.isMasterClient); }
    }

    void Awake()
    {
        PhotonView registered;
        if (viewIdField == 0 || (views.TryGetValue(viewIdField, out registered) && registered != this && registered != null))
        {
            do
            {
                lastSceneViewID++;
            }
            while (views.ContainsKey(lastSceneViewID));
            viewIdField = 0;
            viewID = lastSceneViewID;
        }
        else
        {
            views[viewIdField] = this;
        }
    }

    void OnDestroy()
    {
        PhotonView registered;
        if (views.TryGetValue(viewIdField, out registered) && registered == this)
        {
            views.Remove(viewIdField);
        }
    }

    public static PhotonView Find(int viewID)
    {
        PhotonView view;
        views.TryGetValue(viewID, out view);
        return view != null ? view : null;
    }

    internal static void ResetIds()
    {
        views.Clear();
        lastSceneViewID = 0;
    }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        PhotonServerStandIn.SendRpc(this, methodName, target, null, parameters);
    }

    public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
    {
        PhotonServerStandIn.SendRpc(this, methodName, PhotonTargets.Others, targetPlayer, parameters);
    }

    /// <summary>
    /// Calls the [PunRPC] method of that name, on any script of this object, that takes these arguments.
    /// </summary>
    internal void ExecuteRpc(string methodName, object[] parameters)
    {
        foreach (UnityEngine.MonoBehaviour script in GetComponents<UnityEngine.MonoBehaviour>())
        {
            for (Type type = script.GetType(); type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == methodName && method.IsDefined(typeof(PunRPC), true) && Fits(method.GetParameters(), parameters))
                    {
                        try
                        {
                            method.Invoke(script, parameters);
                        }
                        catch (TargetInvocationException e)
                        {
                            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                        }
                        return;
                    }
                }
            }
        }
        Debug.LogError("PhotonView with ID " + viewIdField + " has no method \"" + methodName + "\" marked with the [PunRPC] attribute that takes " + parameters.Length + " argument(s)");
    }

    static bool Fits(ParameterInfo[] wanted, object[] given)
    {
        if (wanted.Length != given.Length)
        {
            return false;
        }
        for (int i = 0; i < wanted.Length; i++)
        {
            if (given[i] == null ? wanted[i].ParameterType.IsValueType : !wanted[i].ParameterType.IsInstanceOfType(given[i]))
            {
                return false;
            }
        }
        return true;
    }
}

namespace Photon
{
    /// <summary>
    /// A script that reaches its object's PhotonView.
    /// </summary>
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// This stub looks the PhotonView up with GetComponent on every read, where PUN classic's
        /// Photon.MonoBehaviour keeps the first view it finds in a cached field.
        /// </summary>
        public PhotonView photonView
        {
            get { return GetComponent<PhotonView>(); }
        }
    }
}
