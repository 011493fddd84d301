/*
 * Gives Android dependency services the current Activity, taken from Forms.Context.
 */
using System;
using Android.App;
using Xamarin.Forms;

public class BaseDependencyImplementation : Java.Lang.Object
{
	public Activity GetActivity()
	{
        return (Activity)Xamarin.Forms.Forms.Context;
    }
}
