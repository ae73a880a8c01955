using System;

namespace Utiles
{
    /// <summary>
    /// Par clave valor con clave de tipo string; utilizado para disponer rápidamente de diccionarios con clave secundaria accesible
    /// </summary>
    [Serializable]
    public struct MyKeyValuePair<TValue>
    {
        private readonly string _key;
        private readonly TValue _value;

        /// <summary>
        /// Being a struct, default(MyKeyValuePair) has a null Key and a default Value.
        /// </summary>
        public MyKeyValuePair(string key, TValue value)
        {
            _key = key;
            _value = value;
        }

        public string Key
        {
            get { return _key; }
        }

        public TValue Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Only the key is returned, so controls that list items by ToString show the key.
        /// </summary>
        public override string ToString()
        {
            return Key;
        }
    }
}
