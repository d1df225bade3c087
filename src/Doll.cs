/*
 * Runs one doll in the machine. While the doll is tagged "enemy", it shows a point label and fades
 * between white and gray until its number appears in the owned sets on GameManager.Instance.
 * Numbers below 74 are kept in mydoll, 74 and above in mySpdoll, and 0 only sets ADsDoll. Get is
 * the grab path: it records the doll, throws it out as a dynamic body, stops the fading and
 * removes the "enemy" tag, so OnEnable, Update and OnTriggerEnter2D no longer act on it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//속성 : stage,weight,point,visibility
public class Doll : MonoBehaviour
{
    public int DollNum; //인형번호
    public string DollName;
    public float GenYmin,GenYMax;//인형이 태어나는 곳의 y범위 
    public int stage; //나오는 스테이지  = 번호
    public int point;//점수
    public float wieght; //무게
    public Text Tag; //이름표
 
    public SpriteRenderer sprite;
    /// <summary>
    /// Holds the colorchange coroutine started in OnEnable, or null if none was started; check and
    /// Update stop the fading through it.
    /// </summary>
    Coroutine lastRoutine = null;

    public int point0;

    float alpha;

    /// <summary>
    /// Set once Update finds the doll owned, which ends that doll's per-frame set lookups.
    /// </summary>
    bool isget;

    private void Awake()
    { }
   
    private void OnEnable()
    {
        // Cleared first so check and Update never stop a coroutine from an earlier enable.
        lastRoutine = null;
        if (this.gameObject.CompareTag("enemy"))
        {
            stage = DollNum;
            // The label is 40 plus ten per number: doll 3 shows 40 + 30 = 70.
            point0 =40+DollNum*10;
           
            Tag.text = point0.ToString();

            alpha = 1;
            // Only dolls not yet owned start fading; owned ones keep their current sprite color.
            if (DollNum < 74)
            {
                if (!GameManager.Instance.mydoll.Contains(DollNum))
                {
                    lastRoutine = StartCoroutine(colorchange());
                }

            }
            else
            {
                if (!GameManager.Instance.mySpdoll.Contains(DollNum))
                {

                    lastRoutine = StartCoroutine(colorchange());
                }
            }
        }
    }

    /// <summary>
    /// Endless ping-pong fade with a one-second interval. At 0.5 s the ratio is 0.5, halfway to
    /// gray. Once totalTime reaches 1, it resets to 0 and the direction flips, dropping any
    /// overshoot. It runs until stopped through lastRoutine.
    /// </summary>
    IEnumerator colorchange()
    {
        float totalTime = 0f;
        float interval = 1;
        bool isGoGray = true;
        while (true)
        {
            totalTime += Time.deltaTime;
            float ratio = Mathf.Clamp01(totalTime / interval);

            if (isGoGray)
                sprite.color = Color.Lerp(Color.white, Color.gray, ratio);
            else
                sprite.color = Color.Lerp(Color.gray, Color.white, ratio);

            if (interval <= totalTime)
            {
                totalTime = 0;
                isGoGray = !isGoGray;
            }
            yield return null;
        }
    }
    public void Get()
    {
        // 내 인형 갯수로 저장
        addmydoll();
        // Dynamic hands the doll to physics so the upward force of 1000 throws it. Sorting order
        // -2 draws it behind other sprites, and layer 8 changes which colliders it meets.
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 1000));
        sprite.sortingOrder = -2;
        gameObject.layer = 8;

        Tag.color = Color.clear;

        transform.parent = null;

        
        // check runs after addmydoll so the number is already recorded and the sprite turns white.
        // The tag is removed only afterwards.
        check();
        gameObject.tag = "Untagged";

        // In special mode the player receives this doll's number and name; specialOver treats a
        // non-empty name as a catch.
        if(GameObject.Find("Player").GetComponent<PlayerScript>().isSpecial==true)
        {
            GameObject.Find("Player").GetComponent<PlayerScript>().spdollN = DollNum;
            GameObject.Find("Player").GetComponent<PlayerScript>().spdollname = DollName;
        }
    }

    /// <summary>
    /// The sets ignore duplicates, so grabbing an owned number again adds nothing.
    /// </summary>
    void addmydoll()
    {
        if (DollNum != 0)
        {
            if (DollNum < 74)
            {
                GameManager.Instance.mydoll.Add(DollNum);
            }
            else
            {
                GameManager.Instance.mySpdoll.Add(DollNum);
            }
        }
        else
        {
            GameManager.Instance.ADsDoll =true;
        }
    }

    IEnumerator Timer()
    {
        yield return new WaitForSeconds(5);
        gameObject.SetActive(false);
    }



    /// <summary>
    /// A doll still kinematic in the machine that touches a "filter" trigger is moved to layer 8,
    /// the layer Get also uses.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("filter") && this.gameObject.CompareTag("enemy"))
        {
            if (this.GetComponent<Rigidbody2D>().bodyType.Equals(RigidbodyType2D.Kinematic))
            {
                gameObject.layer = 8;
            }
        }
    }



  void check()
    {
        if (DollNum < 74)
        {
            if (GameManager.Instance.mydoll.Contains(DollNum))
            {
                if (lastRoutine != null)
                {
                    StopCoroutine(lastRoutine);
                }
                sprite.color = Color.white;
            }
           
        }
        else
        {
            if (GameManager.Instance.mySpdoll.Contains(DollNum))
            {
                if (lastRoutine != null)
                {
                    StopCoroutine(lastRoutine);
                }
                sprite.color = Color.white;
            }
            
        }
    }
    /// <summary>
    /// Polls every frame because another doll's Get can add this number to the set. The first match
    /// stops the fade and sets isget.
    /// </summary>
    public void Update()
    {
        if (this.gameObject.CompareTag("enemy"))
        {
            if(isget.Equals(false))
            {
                if (DollNum < 74)
                {
                    if (GameManager.Instance.mydoll.Contains(DollNum))
                    {
                        if (lastRoutine != null)
                        {
                            StopCoroutine(lastRoutine);
                        }
                        sprite.color = Color.white;
                       isget = true;

                    }

                }
                else
                {
                    if (GameManager.Instance.mySpdoll.Contains(DollNum))
                    {
                        if (lastRoutine != null)
                        {
                            StopCoroutine(lastRoutine);
                        }
                        sprite.color = Color.white;
                        isget = true;

                    }

                }
            }
            
        }
        
        }
}
