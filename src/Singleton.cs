/*
 * Holds one shared T per type, created through Activator when T is a reference type.
 */
using System;
using UnityEngine;

public class Singleton<T> where T : new()
{
    protected static T instance = (default(T) == null) ? System.Activator.CreateInstance<T>() : default(T);
    public static T me { get { return Singleton<T>.instance; }}
	protected Singleton ()
	{
	}

}
