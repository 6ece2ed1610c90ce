// Stand-in for the Android platform (Xamarin.Android's Android.Runtime.Extensions): no Android runs here.
using System;

namespace Android.Runtime
{
    public static class Extensions
    {
        // the object as the Java type asked for; as on Android, an object that is not of that type fails
        public static TResult JavaCast<TResult>(this Java.Lang.Object instance) where TResult : class
        {
            if (instance == null) return null;
            return instance as TResult ?? throw new InvalidCastException($"{instance.GetType().FullName} is not a {typeof(TResult).FullName}");
        }
    }
}
