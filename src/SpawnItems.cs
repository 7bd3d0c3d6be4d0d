/*
 * Randomly thins out pre-placed pickups once, at Start. For each of five child groups under
 * ItemsContainer, it hides and lists every child, then activates a random subset of the configured
 * size and destroys the rest. One default-seeded System.Random is shared by all groups, so the
 * picks differ from run to run.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnItems : MonoBehaviour
{
    /// <summary>
    /// Each count is clamped at run time to its group's child count, so a larger value activates
    /// every child and a negative one activates none.
    /// </summary>
    [SerializeField] private int rootsCount = 10;
    [SerializeField] private int mushroomsCount = 20;
    [SerializeField] private int bushesCount = 10;
    [SerializeField] private int oilCount = 5;
    [SerializeField] private int flintCount = 3;

    private List<GameObject> roots = new List<GameObject>();
    private List<GameObject> mushrooms = new List<GameObject>();
    private List<GameObject> bushes = new List<GameObject>();
    private List<GameObject> oils = new List<GameObject>();
    private List<GameObject> flints = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        ItemsContainers();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void ItemsContainers()
    {
        // GameObject.Find only finds active objects, so ItemsContainer and its groups must be
        // active when Start runs.
        var seed = new System.Random();

        GameObject rootsContainer = GameObject.Find("ItemsContainer").transform.Find("Roots").gameObject;
        
        // Hiding every child first makes the list hold all candidates whatever their saved active
        // state.
        for (int i = 0; i < rootsContainer.transform.childCount; i++)
        {
            rootsContainer.transform.GetChild(i).gameObject.SetActive(false);
            roots.Add(rootsContainer.transform.GetChild(i).gameObject);
        }

        // Each pick removes its item from the list, so nothing is chosen twice; with 12 roots and
        // rootsCount 10, two stay in the list afterward.
        var j = 0;
        rootsCount = Mathf.Clamp(rootsCount, 0, roots.Count);
        while(j < rootsCount)
        {
            var id = seed.Next(roots.Count);
            roots[id].SetActive(true);
            roots.RemoveAt(id);
            j++;
        }

        // Every item still listed was never picked and is inactive; Destroy is deferred to the end
        // of the frame, so the entries stay usable during this loop.
        for (int i = 0; i < roots.Count; i++)
        {
            if(!roots[i].activeSelf)
                Destroy(roots[i]);
        }

        // The same hide, pick and destroy steps repeat for mushrooms, drawing on the shared random
        // generator.
        GameObject mushroomsContainer = GameObject.Find("ItemsContainer").transform.Find("Mushrooms").gameObject;
        
        for (int i = 0; i < mushroomsContainer.transform.childCount; i++)
        {
            mushroomsContainer.transform.GetChild(i).gameObject.SetActive(false);
            mushrooms.Add(mushroomsContainer.transform.GetChild(i).gameObject);
        }

        j = 0;
        mushroomsCount = Mathf.Clamp(mushroomsCount, 0, mushrooms.Count);
        while(j < mushroomsCount)
        {
            var id = seed.Next(mushrooms.Count);
            mushrooms[id].SetActive(true);
            mushrooms.RemoveAt(id);
            j++;
        }

        for (int i = 0; i < mushrooms.Count; i++)
        {
            if(!mushrooms[i].activeSelf)
                Destroy(mushrooms[i]);
        }

        GameObject bushesContainer = GameObject.Find("ItemsContainer").transform.Find("Bushes").gameObject;
        
        for (int i = 0; i < bushesContainer.transform.childCount; i++)
        {
            bushesContainer.transform.GetChild(i).gameObject.SetActive(false);
            bushes.Add(bushesContainer.transform.GetChild(i).gameObject);
        }

        j = 0;
        bushesCount = Mathf.Clamp(bushesCount, 0, bushes.Count);
        while(j < bushesCount)
        {
            var id = seed.Next(bushes.Count);
            bushes[id].SetActive(true);
            bushes.RemoveAt(id);
            j++;
        }

        for (int i = 0; i < bushes.Count; i++)
        {
            if(!bushes[i].activeSelf)
                Destroy(bushes[i]);
        }

        // Oils follow the same steps; oilCount is clamped to the oils group's child count.
        GameObject oilsContainer = GameObject.Find("ItemsContainer").transform.Find("Oils").gameObject;
        
        for (int i = 0; i < oilsContainer.transform.childCount; i++)
        {
            oilsContainer.transform.GetChild(i).gameObject.SetActive(false);
            oils.Add(oilsContainer.transform.GetChild(i).gameObject);
        }

        j = 0;
        oilCount = Mathf.Clamp(oilCount, 0, oils.Count);
        while(j < oilCount)
        {
            var id = seed.Next(oils.Count);
            oils[id].SetActive(true);
            oils.RemoveAt(id);
            j++;
        }

        for (int i = 0; i < oils.Count; i++)
        {
            if(!oils[i].activeSelf)
                Destroy(oils[i]);
        }

        // Flints follow the same steps; flintCount is clamped to the flints group's child count.
        GameObject flintsContainer = GameObject.Find("ItemsContainer").transform.Find("Flints").gameObject;
        
        for (int i = 0; i < flintsContainer.transform.childCount; i++)
        {
            flintsContainer.transform.GetChild(i).gameObject.SetActive(false);
            flints.Add(flintsContainer.transform.GetChild(i).gameObject);
        }

        j = 0;
        flintCount = Mathf.Clamp(flintCount, 0, flints.Count);
        while(j < flintCount)
        {
            var id = seed.Next(flints.Count);
            flints[id].SetActive(true);
            flints.RemoveAt(id);
            j++;
        }

        for (int i = 0; i < flints.Count; i++)
        {
            if(!flints[i].activeSelf)
                Destroy(flints[i]);
        }
    }
}
