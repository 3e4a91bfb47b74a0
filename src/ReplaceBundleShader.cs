/*
 * On Awake, replaces each material on this object's Renderer with a copy whose shader is looked up
 * again by name through Shader.Find, then assigns the whole array back.
 */
using UnityEngine;

public class ReplaceBundleShader : MonoBehaviour
{
    void Awake()
    {
        Material[] materials = new Material[transform.GetComponent<Renderer>().materials.Length];
        for (int i = 0; i < materials.Length; i++)
        {
            Material material = transform.GetComponent<Renderer>().materials[i];
            //材质复制
            Material replaceMat = new Material(material);
            //设置新的shader
             replaceMat.shader = Shader.Find(material.shader.name);
            materials[i] = replaceMat;
        }
        transform.GetComponent<Renderer>().materials = materials;
    }
}
