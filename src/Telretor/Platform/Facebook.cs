/*
 * A static Facebook entry point with a login method, a connect method and more entry points named
 * by three letters; every body is empty, so none of them does any work and no callback passed in
 * is ever invoked.
 */
using System;
using UnityEngine;

namespace Telretor.Platform{
    public class Facebook{
        /// <summary>
        /// The callback is never called, so any code that waits on it will not continue.
        /// </summary>
        public static void LogIn(Action callback){

        }

        public static void elc(){}
        public static void eld(){}
        public static void ele(){}
        public static void elf(Action callback){}
        public static void elg(){}
        public static void elh(){}
        public static void eli(Action callback){}
        public static void elj(Action callback){}
        public static void Connect(){}
        public static void elk() {}
        public static void ell(){}
        public static void elm(){}
        public static void eln() {}
    }
}
