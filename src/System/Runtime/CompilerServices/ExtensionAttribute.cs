 /*
  * Defines the marker attribute that C# uses for extension methods, allowed on classes, methods
  * and assemblies.
  */
 using System;
 
 namespace System.Runtime.CompilerServices
 {
     [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Assembly)]
     public sealed class ExtensionAttribute : Attribute
     {
     }
 }
