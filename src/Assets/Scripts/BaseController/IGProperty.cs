/*
 * Contract for an object exposing a settable name and a string value.
 */
using System;
using Object = UnityEngine.Object;

namespace Assets.Scripts.BaseController
{
    public interface IGProperty
    {

        void SetName(string name);

        string GetName();



        void SetValue(string value);

        string GetValue();
    }
}
