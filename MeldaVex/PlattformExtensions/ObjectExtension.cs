/*
 * Lets any .NET object travel through Java-typed APIs by wrapping it in a Java.Lang.Object
 * subclass and unwrapping it later. ToJavaObject and ToNetObject are the matching pair, and Cast
 * is a lenient form that returns null instead of throwing.
 */
using System;

namespace MeldaVex.PlattformExtensions;

 internal class JavaHolder : Java.Lang.Object
 {
     public readonly object Instance;

     public JavaHolder(object instance)
     {
         Instance = instance;
     }
 }

 public static class ObjectExtension
 {
     /// <summary>
     /// Throws InvalidOperationException for any Java object not made by ToJavaObject, and the cast
     /// throws InvalidCastException when the wrapped value isn't a TObject.
     /// </summary>
     public static TObject? ToNetObject<TObject>(this Java.Lang.Object value)
     {
         if (value == null)
         {
             return default(TObject);
         }

         if (!(value is JavaHolder))
         {
             throw new InvalidOperationException("Unable to convert to .NET object. Only Java.Lang.Object created with .ToJavaObject() can be converted.");    
         }
         
         return (TObject?)((JavaHolder)value).Instance;
     }

     public static Java.Lang.Object? ToJavaObject<TObject>(this TObject? value)
     {
         if (value == null)
         {
             return null;
         }

         var holder = new JavaHolder(value);
         return holder;
     }
     
    public static T? Cast<T>(this Java.Lang.Object obj) where T : class
    {
        if (obj == null)
            return null;
        
        if (obj is JavaHolder holder)
            return holder.Instance as T;
        
        // Other Java types are read through reflection, via a public property named Instance if
        // one exists.
        var propInfo = obj.GetType()?.GetProperty("Instance");
        
        if (propInfo != null)
            return propInfo.GetValue(obj, null) as T;
        
        // Im Normalfalle gibt es immer die Instance Property.
        return null;
    }
 }
