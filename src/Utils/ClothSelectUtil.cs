/*
 * Holds a public callback slot that receives a dictionary mapping string keys to integers.
 */
using System.Collections.Generic;


namespace MIVARA.Spin.View.Utils
{
    public class ClothSelectUtil
    {
        public ClothSelectDelegate selectDelegate;
        public delegate void ClothSelectDelegate(Dictionary<string,int> keyValuePairs);
    }
}
