/*
 * Fills the machine with dolls when a stage starts. Start derives three sets of indices into dolls
 * from the player's stage number and schedules dollGen. In special mode it calls spgen instead.
 * Every spawn goes through Gen, which places a prefab at a random point between PosMin and PosMax
 * within a band of the area's height. Normal doll spawns also raise the player's remaining-doll
 * count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Generator : MonoBehaviour
{
    public Transform PosMin, PosMax;

    float posX, posY;
    Vector3 RanPos;

    public int dummyN;
    public GameObject dummy;

    public int DollNumber;//인형 갯수

    int DollN1, DollN2, DollN3;



    public List<int> dollList1 = new List<int>();
    public List<int> dollList2 = new List<int>();
    public List<int> dollList3 = new List<int>();
    public List<GameObject> dolls = new List<GameObject>();

    PlayerScript P0;
    private void Awake()
    {
        P0 = GameObject.Find("Player").GetComponent<PlayerScript>();
    }

           void Start()
    {
        if (P0.isSpecial.Equals(false))
        {
            // With StageNum 1, n is 0: list1 gets indices 0 and 1, list2 gets 4 and 5, and list3
            // gets 9 and 10. Each index is added only if it exists and isn't null.
            DollNumber = 10;
            {
                //최소 스테이지 수에 따른 인형번호
                int n = P0.StageNum - 1;

                //리스트1
                for (int i = n; i < (n + 2); i++)
                {
                        if (i < dolls.Count && dolls[i] != null) //가능한 인형이라면
                        dollList1.Add(i);
                }
                //리스트2
                if ((n + 4) < dolls.Count && dolls[(n + 4)] != null)
                {
                    dollList2.Add(n + 4);
                }
                else
                {
                    // Past the end, the last index is used instead, so list2 always ends up with
                    // two entries.
                    dollList2.Add(dolls.Count - 1);//현재 나와있는 인형중에 가장 높은것으로
                }
                if ((n + 5) < dolls.Count && dolls[(n + 5)] != null)
                {
                    dollList2.Add(n + 5);
                }
                else
                {
                    dollList2.Add(dolls.Count - 1);
                }

                //리스트3
                for (int i = n + 9; i < n + 11; i++)
                {
                    if (i < dolls.Count && dolls[i] != null) //가능한 인형이라면
                        dollList3.Add(i);
                }
            }
            // The 0.1 s delay means a moreGen call made before it elapses still changes the counts
            // dollGen reads.
            Invoke("dollGen", 0.1f);
        }
        else
        {
            spgen();
        }
    }

    void spgen()
    {
        for (int n = 0; n < dummyN; n++)
        { Gen(dummy, 1, 0.4f); }

        for(int i=0;i<5;i++)
        {
            // Five dolls are drawn from the whole list, repeats allowed. currenDollsNumber is not
            // changed here.
            int ran =UnityEngine.Random.Range(0, dolls.Count);
          
            Gen(dolls[ran], 0.5f, 0.2f);
        }
    }


   void dollGen()
    {
        for (int n = 0; n < dummyN; n++)
        { Gen(dummy, 1, 0.4f); }
       
        // With DollNumber 10, list3 gives 1 doll near the bottom (0 to 0.1 of the height) and
        // list1 gives 5 near the top (0.9 to 1). The remaining 4 come from list2 at 0.3 to 0.4.
        // After moreGen(2), 12 splits as 1, 6 and 5.
        float percent3 = 0.1f, percent1 = 0.5f;

        if (dollList3.Count > 0)
        {
            DollN3 = Mathf.RoundToInt(DollNumber * percent3);
            for (int n = 0; n < DollN3; n++)
            {
                int ran = dollList3[UnityEngine.Random.Range(0, dollList3.Count)];
                Gen(dolls[ran], 0.1f, 0f);
                P0.currenDollsNumber += 1;
            }
        }

        if (dollList1.Count > 0)
        {
            DollN1 = Mathf.RoundToInt(DollNumber * percent1);
            for (int n = 0; n < DollN1; n++)
            {
                int ran = dollList1[UnityEngine.Random.Range(0, dollList1.Count)];
                Gen(dolls[ran], 1, 0.9f);
                P0.currenDollsNumber += 1;
            }
        }
        
        if (dollList2.Count > 0)
        {
            // list2 takes what is left, so the counts add up to DollNumber. If list3 or list1 was
            // empty, its count stays 0.
            DollN2 = DollNumber - DollN1 - DollN3;
            for (int n = 0; n < DollN2; n++)
            {
                int ran = dollList2[UnityEngine.Random.Range(0, dollList2.Count)];
                Gen(dolls[ran], 0.4f, 0.3f);
                P0.currenDollsNumber += 1;
            }
        }
    }

    /// <summary>
    /// Moves temp spawns from dummies to dolls, keeping the total the same. It only matters before
    /// dollGen runs.
    /// </summary>
    public void moreGen(int temp)
    {
        DollNumber += temp;
        dummyN -= temp;   
    }

    void Gen(GameObject go, float Y, float Ymin)
    {
        // Ymin and Y are the fractions of the area's height between which the doll lands.
        RanPos = new Vector3(UnityEngine.Random.Range(PosMin.position.x, PosMax.position.x), UnityEngine.Random.Range(Mathf.Lerp(PosMin.position.y, PosMax.position.y, Ymin), Mathf.Lerp(PosMin.position.y, PosMax.position.y, Y)), 0);
        Instantiate(go, RanPos, Quaternion.identity);
    }
}
