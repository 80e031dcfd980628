/*
 * Builds static lookup tables from the inspector arrays of prefabs, materials and audio entries,
 * and serves them by key through static methods. Until Start has run the tables are empty and
 * every lookup returns null. Because they are static, they are shared by all instances and keep
 * the first value added for a key.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetManager : MonoBehaviour
{
    [System.Serializable]
    public struct Asset
    {
        public string Key;
        public GameObject Prefab;
        public bool Enabled;
    };

    [System.Serializable]
    public struct AssetAudio
    {
        public string Key;
        public bool Loop;
        /// <summary>
        /// Not serialized, so it starts at zero and only PlayAudio advances it.
        /// </summary>
        [System.NonSerialized]
        public int PlayIndex;
        public AudioClip[] Clips;
    };

    [System.Serializable]
    public struct AssetMaterial
    {
        public string Key;
        public Material Material;
    };

    public Asset[] Assets;
    public AssetMaterial[] AssetMaterials;
    public AssetAudio[] AssetAudios;
    private static Dictionary<string, Asset> cAssets = new Dictionary<string, Asset>();
    private static Dictionary<string, Material> cMater = new Dictionary<string, Material>();
    private static Dictionary<string, AssetAudio> cAudio = new Dictionary<string, AssetAudio>();

    // Use this for initialization
    void Start()
    {
        foreach (var asset in Assets)
        {
            // A repeated or empty key is skipped, so the earlier entry stays in place.
            if (!cAssets.ContainsKey(asset.Key))
                if (asset.Key != string.Empty)
                    cAssets.Add(asset.Key, asset);
        }
        foreach (var material in AssetMaterials)
        {
            if (!cMater.ContainsKey(material.Key))
                if (material.Key != string.Empty)
                    cMater.Add(material.Key, material.Material);
        }

        foreach (var audio in AssetAudios)
        {
            if (!cAudio.ContainsKey(audio.Key))
                if (audio.Key != string.Empty)
                    cAudio.Add(audio.Key, audio);
        }

        // Only the prefab array is cleared, so prefab lookups then go through the dictionary
        // alone.
        Assets = null;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Instantiates a new copy of the registered prefab at the position with no rotation; an
    /// unknown key gives null.
    /// </summary>
    public static GameObject SpawnAsset(string name,Vector3 position = default(Vector3))
    {
        if (cAssets.ContainsKey(name))
        {
            return Instantiate(cAssets[name].Prefab, position, Quaternion.identity);
        }
        return null;
    }

    public static Material GetMaterial(string name, Vector3 position = default(Vector3))
    {
        if (cMater.ContainsKey(name))
        {
            return (cMater[name]);
        }
        return null;
    }

    public static GameObject PlayAudio(string name, Vector3 position = default(Vector3))
    {
        if (cAudio.ContainsKey(name))
        {
            GameObject audioObject = new GameObject("Audio");
            var source = audioObject.AddComponent<AudioSource>();
            // AssetAudio is a struct, so entry is a copy; the changed PlayIndex has to be written
            // back into the dictionary or the next call starts over.
            var entry = cAudio[name];
            AudioClip[] clips = entry.Clips;
            // Loop means cycling through the clips in order: with three clips and PlayIndex 4,
            // clip 1 plays and the index becomes 5. Otherwise Random.Range on integers excludes
            // its upper bound, so any index from 0 to Length - 1 can come up.
            if (entry.Loop)
            {
                source.clip = clips[entry.PlayIndex % clips.Length];
                entry.PlayIndex++;
                cAudio[name] = entry;
            }
            else
                source.clip = clips[Random.Range(0, clips.Length)];

            source.minDistance = 10;
            audioObject.transform.position = position;
            source.Play();
            // The temporary object is destroyed after the clip's length in seconds, so each call
            // leaves nothing behind once playback ends.
            Destroy(audioObject, source.clip.length);
            return audioObject;
        }
        return null;
    }
}
