/*
 * Moves an object back and forth along the x axis between LeftMax and RightMax. FixedUpdate moves
 * it while isStart is set. When it crosses a bound, ChangeDirection snaps it to that bound, flips
 * its direction and facing, and pauses it for edgeWaitTime seconds. Invoke then calls Begin to
 * resume. Start registers the object with StopManager, whose Stop call halts movement and child
 * animation.
 */
using UnityEngine;

/// <summary>
/// 移动方向
/// </summary>
public enum Move_Direction
{
    left = 0,
    right = 1,
}

public class BeginMove : MonoBehaviour {

    public Move_Direction startDirection;

    public float Speed = 10;

    public bool IsLookDirection;

    /// <summary>
    /// 左边界
    /// </summary>
    public float LeftMax = -5;

    /// <summary>
    /// 右边界
    /// </summary>
    public float RightMax = 5;



    private bool isStart;
    /// <summary>
    /// Set from startDirection in Start; only left and right exist.
    /// </summary>
    private Move_Direction currentDirection;


    public float edgeWaitTime = 1;


    public void Begin()
    {
        isStart = true;
    }

    private Vector3 tempPos;

    public void  ChangeDirection()
    {        

        // Moving left means the left bound was crossed, so x is snapped back to LeftMax before
        // reversing; this keeps the next step from starting outside the range.
        if (currentDirection == Move_Direction.left)//当前方向是左的
        {
            currentDirection = Move_Direction.right;    //向右移动

            tempPos = transform.position;
            tempPos.x = LeftMax;
            transform.position = tempPos;

        }
        else if(currentDirection ==Move_Direction.right)
        {
            currentDirection = Move_Direction.left;    //向左移动    

            tempPos = transform.position;
            tempPos.x = RightMax;
            transform.position = tempPos;
        }

        LookDirection();

        // Movement pauses here until the Invoke below calls Begin after edgeWaitTime seconds.
        isStart = false;

        //调用计时器控制延迟向反方向移动
        Invoke("Begin", edgeWaitTime);
    }

    public void OnWaitCallBack(object value)//等待计时器到点后执行
    {
        Debug.LogError("33");
        Begin();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    private void LookDirection()
    {
        if (!IsLookDirection)
        {
            return;
        }

        if (currentDirection == Move_Direction.right)
        {
            // A negative x scale mirrors the object while it moves right; scale 1 is used for
            // left.
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }


    void FixedUpdate()
    {        
        if (isStart)
        {
            Vector3 direction = currentDirection == Move_Direction.right ? Vector3.right : -Vector3.right;
            transform.position += direction * Speed * Time.fixedDeltaTime;

            // Example: with LeftMax -5 and RightMax 5, a step from 4.9 to 5.1 reverses the object
            // and places it at x 5.
            if (transform.position.x < LeftMax || transform.position.x > RightMax)
            {
                ChangeDirection();
            }
        }
    }

    public void Awake()
    {
        

    }


    public void Start()
    {
        currentDirection = startDirection;

        LookDirection();
        Begin();

        //加入到动作管理器中
        StopManager.Me.list.Add(gameObject);
    }

    public void Stop()
    {
        isStart=false;

        Animator anim= gameObject.GetComponentInChildren<Animator>();
        if (anim != null)
        {
            anim.Stop();
        }

    }
}
