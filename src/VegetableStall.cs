/*
 * Holds crop objects in the m_Arrangements slots and, while a zone interaction is active, hands
 * them out one per frame, flying each to CropAnimations.Instance and destroying it. When not
 * handing out, Update runs two timers of StallRefillTime each, then adds one crop per frame until
 * the count reaches StallCapacity. m_CropsAvailable and m_CropGameobjectsInStall share the stall's
 * state: crops are added to the end and taken from the end. Start must run first to create the
 * list.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;

public class VegetableStall : IVegetableStall {

    [SerializeField] private Currencies m_Currency;
    [SerializeField] GameObject m_CropPrefab;
    [SerializeField] Transform m_CropsParent;
    /// <summary>
    /// Needs at least StallCapacity entries, because a refill places the crop that makes the count
    /// n + 1 in slot n, up to StallCapacity - 1.
    /// </summary>
    [SerializeField] Transform[] m_Arrangements;
    List<GameObject> m_CropGameobjectsInStall;
    float m_RefillTimeElapsed;
    float m_TimeSinceLastRefilled;
    bool m_StartRefillingStall;
    float m_TimeSincLastCropGiven = 0;

    float m_MaxTimeInterval;
    bool m_StartGivingCrops;

    public float StallRefillTime;
    public int StallCapacity;
    int m_CropsAvailable;



    public override Currencies GetCurrencyType() { return m_Currency; }

    private void Start() {

        m_CropsAvailable = 0;
        SpawnCropsInStall();
        StopGivingVegetables();
    }

    void SpawnCropsInStall()
    {
        m_CropGameobjectsInStall = new List<GameObject>();

        for (int i = 0; i < StallCapacity; i++)
        {
            GameObject freshCrop = Instantiate(m_CropPrefab, m_CropsParent);
            freshCrop.transform.localRotation = Random.rotation;

            m_CropGameobjectsInStall.Add(freshCrop);
            freshCrop.transform.position = m_Arrangements[m_CropsAvailable].position;

            m_CropsAvailable++;

            // With StallCapacity 5, the break fires once four crops are placed, so
            // m_CropsAvailable starts at 4. With 1, the single crop still spawns, since 1 >= 0.
            if (m_CropsAvailable >= StallCapacity - 1)
                break;
        }
    }

    void AllCropsAvailableInStall()
    {
        m_CropsAvailable = StallCapacity;

        for (int i = 0; i < m_CropsAvailable; i++)
        {
            m_CropGameobjectsInStall[i].transform.position = m_Arrangements[i].position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        m_TimeSincLastCropGiven += Time.deltaTime;

        CropsGivingProcess();
    }

    void CropsGivingProcess()
    {
        // While giving, a crop leaves every frame. The refill timers and flag are paused but not
        // reset, so once giving stops, a refill that was under way carries on where it stopped.
        if(m_StartGivingCrops)
        {
                m_TimeSincLastCropGiven = 0;
                m_MaxTimeInterval = Random.Range(0.1f, 0.2f);

                GiveCrop();
        }
        else
        {
            CheckForRefillStatus();
        }
    }

    void GiveCrop()
    {
        if (m_CropsAvailable > 0)
        {
            Transform goToPosition = CropAnimations.Instance.transform;

            // The break makes this body run at most once, and only if the stall object has a
            // child; the count drops in RemoveCropFromStall either way.
            for (int i = 0; i < transform.childCount; i++)
            {  
                // The most recently added crop goes first.
                GameObject crop = m_CropGameobjectsInStall[m_CropGameobjectsInStall.Count - 1];
                m_CropGameobjectsInStall.Remove(crop);
                crop.transform.parent = transform;
                // The crop is pulled to the stall's origin, then detached before the world-space
                // flight to the target and the shrink that ends in Destroy.
                crop.transform.DOLocalMove(Vector3.zero, 0.1f)
                    .OnComplete(() =>
                    {
                        crop.transform.parent = null;
                        Vector3 initialScale = crop.transform.localScale;
                        crop.transform.DORotate(new Vector3(0, 270, 0), 0);
                        crop.transform.DOMove(goToPosition.position, 0.3f).OnComplete(() =>
                        {
                            crop.transform.DOScale(initialScale * 0.5f, 0.2f).OnComplete(() =>
                            {
                                Destroy(crop.gameObject);
                            });
                        });
                    });

                break;
            }

            RemoveCropFromStall();
        }
    }

    void CheckForRefillStatus()
    {
        m_RefillTimeElapsed += Time.deltaTime;
        
        if(m_RefillTimeElapsed >= StallRefillTime)
        {
            StartRefillingStall();
        }
    }

    void ResetRefillingTime()
    {
        m_RefillTimeElapsed = 0;
    }

    void StartRefillingStall()
    {
        if (!m_StartRefillingStall)
        {
            // This is a second wait. With StallRefillTime 3, refilling starts 3 s after the first
            // timer fires, 6 s after that timer was last reset.
            m_TimeSinceLastRefilled += Time.deltaTime;

            if (m_TimeSinceLastRefilled >= StallRefillTime)
            {
                m_StartRefillingStall = true;
            }
        }
        else
        {
            RefillStall();
        }
    }

    void RefillStall()
    {
        m_TimeSinceLastRefilled = 0;

        // Each refill frame adds one crop until this check finds the stall full.
        if (m_CropsAvailable < StallCapacity)
        {
            ShowNextCropInStall();
        }
        else
        {
            // When the stall is full, clearing the flag and the first timer makes the next refill
            // wait both intervals again.
            m_StartRefillingStall = false;
            ResetRefillingTime();
            StopGivingVegetables();
        }
    }

    void ShowNextCropInStall()
    {
        GameObject freshCrop = Instantiate(m_CropPrefab, transform);
        freshCrop.transform.localPosition = new Vector3(0,0,1);
        freshCrop.transform.localRotation = Random.rotation;
        AnimateCropInStall(freshCrop.transform);

        m_CropGameobjectsInStall.Add(freshCrop);
        m_CropsAvailable++;
    }

    void AnimateCropInStall(Transform crop)
    {
        Vector3 initialScale = crop.localScale;
        // The slot the crop fills, taken before it is counted, as SpawnCropsInStall does.
        int slot = m_CropsAvailable;
        crop.localScale = Vector3.zero;
        crop.DOScale(initialScale, 0.2f).OnComplete(() =>
        {
          // The crop is reparented only after it has grown, so the world-space move to its slot
          // starts from its spawn point in front of the stall.
          crop.parent = m_CropsParent;
          crop.DOMove(m_Arrangements[slot].position, 0.3f);

        });
    }

    void RemoveCropFromStall()
    {
        m_CropsAvailable--;
    }

    void StartGivingVegetables()
    {
        m_StartGivingCrops = true;
    }

    void StopGivingVegetables()
    {
        m_StartGivingCrops = false;
    }

    public override void BeginZoneInteraction()
    {
        StartGivingVegetables();
    }

    public override void EndZoneInteraction()
    {
        StopGivingVegetables();
    }

   
}
