/*
 * Turns one cell of a wheel-game betting table into an input target: hovering shows a tooltip and
 * plays a highlight animation, a click or a bound key places a bet, and a right click removes one.
 * On touch screens, holding for half a second sets a flag so the next placement removes the bet
 * instead. Each action checks the scene name and sends the work to one of two controllers found in
 * Awake: the TripleWheel scene uses the game-logic component, and every other scene uses the timer
 * one. Row and column cells expand into ten positions. Random-bet entry points draw distinct
 * numbers inside a 100-wide range and place a bet on each.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TripleWheelBets : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{

  /// <summary>
  /// Sent to the controllers as an int. ROW, COL, TRIPLEROW and TRIPLECOL send placement through
  /// generateGroupBet, and COMBO chooses the collider lookup in the random path.
  /// </summary>
  public BetType betType;
  public TableBetType tBetType;
  public TripleTabGroup tabGroup;
  /// <summary>
  /// allBetsCol1 and allBetsRow both have the value 0, so an int cast of either gives 0 and they
  /// compare equal.
  /// </summary>
  public AllBetsType allbetNo;
  /// <summary>
  /// Passed unchanged to AddSFSBetObject and AddSFSBetObjectGroup along with minBetLimit.
  /// </summary>
  public int maxBetLimit;
  public int minBetLimit;
  /// <summary>
  /// The bet key sent to the controllers. It is copied from the GameObject name in Start and
  /// whenever a controller raises onNameChanged, and group bets need it to parse as an int.
  /// </summary>
  public string betPos;
  public string OldPos;

  public Collider thisCollider;

  /// <summary>
  /// m_bPressed is true between a touch's Began and Ended phases. m_bRemoveBet turns true once that
  /// touch has lasted 0.5 s, and it makes the next placement call RemoveBet instead.
  /// </summary>
  private bool m_bPressed, m_bRemoveBet;



  public bool isColBetAdded;
  public bool isRowBetAdded;

  public bool isHoverDisable;


  /// <summary>
  /// Seconds the current touch has been held. It only grows in frames where at least one touch
  /// exists.
  /// </summary>
  private float m_fTimer;

 /// <summary>
 /// Only one of these two fields is assigned, depending on the scene in Awake. The other stays
 /// null, which is why every method branches on the scene name before using either one.
 /// </summary>
 private TripleWheelGameLogic gameLogic;
 private TripleWheelTimerLogic gameLogicTimer;

  [SerializeField] Animator highlightOnHover;

   /// <summary>
   /// Pressing either key places a bet on this cell, but only in frames with no touches.
   /// </summary>
   public KeyCode KeyToDetect;
    public KeyCode KeyToDetect2;

    public enum AllBetsType
    {
      allBetsCol1,
      allBetsCol2,
      allBetsCol3,
      allBetsCol4,
      allBetsCol5,
      allBetsCol6,
      allBetsCol7,
      allBetsCol8,
      allBetsCol9,
      allBetsCol10,
      allBetsRow = 0
    };

    public enum BetType
    {
        DEFAULT,
        NONE,
        INNER,
        COMBO,
        ROW,
        COL,
        TRIPLE,
        TRIPLEROW,
        TRIPLECOL
    };

    public enum TableBetType
    {
        Single,
        Double,
        Triple
    };

    /// <summary>
    /// Each value is the hundreds offset of a block of positions. GetMultiplierValue adds it to row
    /// positions, and showToolTip, RemoveBet and the placement calls receive it as an int.
    /// </summary>
    public enum TripleTabGroup
    {
        Ten = 0,
        Hundred = 100,
        TwoHundred = 200,
        ThreeHundred = 300,
        FourHundred = 400,
        FiveHundred = 500,
        SixHundred = 600,
        SevenHundred = 700,
        EightHundred = 800,
        NineHundred = 900
    };

    Transform hoverGameObject;

  /// <summary>
  /// Bounds of the random draw, stored as fields. When getRandomNumbers hits its default case, they
  /// keep the values from the previous call.
  /// </summary>
  private int min;
  private int max;


  /// <summary>
  /// The GameController-tagged object must carry the controller for the current scene, or the later
  /// calls on that field will fail. The Animator check covers this object and all its children, but
  /// the animator is taken only from the first child.
  /// </summary>
  private void Awake()
  {
    if (Application.loadedLevelName.Equals("TripleWheel"))
        {
      gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<TripleWheelGameLogic>();
    }
    else {
      gameLogicTimer = GameObject.FindGameObjectWithTag("GameController").GetComponent<TripleWheelTimerLogic>();
        }

    if (this.transform.GetComponentInChildren<Animator>() != null)
    {
      highlightOnHover = this.transform.GetChild(0).GetComponent<Animator>();
    }
  }

  /// <summary>
  /// Subscribing to both static events keeps betPos in step with renames from either controller.
  /// Unsubscribing in OnDisable stops disabled cells from receiving them.
  /// </summary>
  private void OnEnable()
  {
    TripleWheelGameLogic.onNameChanged += ChangeBetPos;
    TripleWheelTimerLogic.onNameChanged += ChangeBetPos;
  }

  private void OnDisable()
  {
    TripleWheelGameLogic.onNameChanged -= ChangeBetPos;
    TripleWheelTimerLogic.onNameChanged -= ChangeBetPos;
  }

  void ChangeBetPos()
  {
    betPos = this.gameObject.name;
  }

  void Start()
  {
    betPos = this.gameObject.name;
    thisCollider = GetComponent<Collider>();
  }

  /// <summary>
  /// Returns the text before the first hyphen, for example "12-a" gives "12". A name without a
  /// hyphen comes back unchanged.
  /// </summary>
  string SplitName(string name)
  {
    if (name.Contains("-"))
      return name.Split('-')[0];
    else
      return name;
  }

  /// <summary>
  /// Only the right button is handled here. Left-button placement comes through OnClick.
  /// </summary>
  public void OnPointerClick(PointerEventData eventData)
  {
    if (eventData.button == PointerEventData.InputButton.Right)
      OnRightClick();
  }

  /// <summary>
  /// The checks run in order and stop at the first blocking state. The timer scene also refuses
  /// when BetAcceptFlag is false, and the TripleWheel scene returns silently while autowaittime is
  /// set.
  /// </summary>
  void OnRightClick()
  {
    if (Application.loadedLevelName.Equals("TripleWheel"))
    {
      if (gameLogic.autowaittime)
      {
        return;
      }
      else if (gameLogic.isWheelRotating)
      {
        gameLogic.ShowTweenLabel("Please wait");
        return;
      }
      else if (gameLogic.isRefreshChips)
      {
        gameLogic.ShowTweenLabel("Accept Refresh Amount");
        return;
      }
      else if (gameLogic.rebetButton.activeInHierarchy)
      {
        gameLogic.ShowTweenLabel("Please Click on Rebet button");

        return;
      }
      else if(gameLogic.getDBalance()<=0)
      {
        gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
                }
      if(gameLogic.BetAmt() == 0)
      {
                gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
                return;
      }
      else {
        // Cells whose name contains 't' clear every bet of their type. Trim removes 't' from both
        // ends only, so "t5" is sent as "5".
        if(this.gameObject.name.Contains('t'))
        {
          gameLogic.clearAllBetsByType((int)betType, this.gameObject.name.Trim('t'), false, (int)tabGroup);
        }
        else
        {
        gameLogic.RemoveBet((int)betType, betPos, (int)tabGroup);
      }
    }
    }
    else
    {
      if (gameLogicTimer.BIsWheelRotating())
      {
        gameLogicTimer.ShowAlert("Please wait");
        return;
      }
      else if (gameLogicTimer.isRefreshChips)
      {
        gameLogicTimer.ShowAlert("Accept Refresh Amount");
        return;
      }
      else if (!gameLogicTimer.BetAcceptFlag)
      {
        gameLogicTimer.ShowAlert("No More Play Please");
        return;
      }
      else if (gameLogicTimer.rebetButton.active==true)
      {
        gameLogicTimer.ShowAlert("Please Click on Rebet button");
        return;
      }
      else if(gameLogicTimer.getDBalance()<=0)
      {
        gameLogicTimer.ShowAlert("Insufficient Balance To Place Bet ");
                }
      if(gameLogicTimer.BetAmt() == 0)
      {
                gameLogicTimer.ShowAlert("Please select a Chip before placing bets!");
                return;
      }
      else {
        if(this.gameObject.name.Contains('t'))
        {
          gameLogicTimer.clearAllBetsByType((int)betType, this.gameObject.name.Trim('t'), false, (int)tabGroup);
        }
        else
        {
          gameLogicTimer.RemoveBet((int)betType, betPos, (int)tabGroup);
        }
      }
    }
  }

  /// <summary>
  /// The exit animation is skipped while the controller's toolStatus is true. The tooltip is hidden
  /// in every case.
  /// </summary>
  public void OnPointerExit(PointerEventData eventData)
  {
    if (Application.loadedLevelName.Equals("TripleWheel"))
    {
    if (gameLogic.toolStatus == false && highlightOnHover != null)
    {
     highlightOnHover.Play("ExitNumber");
    }
  }else{

    if (gameLogicTimer.toolStatus == false && highlightOnHover != null)
    {
     highlightOnHover.Play("ExitNumber");
    }
  }
    if (Application.loadedLevelName.Equals("TripleWheel"))
    {
    gameLogic.hideToolTip();
   }
   else
   {
    gameLogicTimer.hideToolTip();
   }

  }

  /// <summary>
  /// isHoverDisable suppresses only the tooltip. The highlight animation still plays when
  /// toolStatus is false.
  /// </summary>
  public void OnPointerEnter(PointerEventData eventData)
  {
    if (Application.loadedLevelName.Equals("TripleWheel"))
    {
     if (!isHoverDisable)
     {
     gameLogic.showToolTip((int)betType,  betPos, transform.position, (int)tabGroup, (int)tBetType);
  }
  if (gameLogic.toolStatus == false && highlightOnHover != null)
  {
    highlightOnHover.Play("NumberAnim");
  }
}
else
{
  if (!isHoverDisable)
  {
  gameLogicTimer.showToolTip((int)betType,  betPos, transform.position, (int)tabGroup, (int)tBetType);
}
if (gameLogicTimer.toolStatus == false && highlightOnHover != null)
{
  highlightOnHover.Play("NumberAnim");
}
}
  }

  /// <summary>
  /// The first touch is read from global input and is not tested against this cell's collider.
  /// Every enabled cell therefore tracks the same press.
  /// </summary>
  private void Update()
  {
    if (Input.touchCount > 0)
    {
      Touch touch = Input.GetTouch(0);
      if (touch.phase == TouchPhase.Began)
      {
        m_bPressed = true;
      }

      // Ending the touch clears both flags and the timer, so a long press affects only placements
      // made before release.
      if (touch.phase == TouchPhase.Ended)
      {
        m_bPressed = false;
        m_bRemoveBet = false;
        m_fTimer = 0.0f;
      }

      if (m_bPressed)
      {
        m_fTimer += Time.deltaTime;

        // With a steady 60 fps this is reached after about 30 frames, since the deltaTime values
        // of roughly 0.0167 s add up to 0.5.
        if (m_fTimer >= 0.5f)
        {
          m_bRemoveBet = true;
        }
      }
    }
    else
    {
          // GetKeyDown is true only in the frame the key goes down. Holding a key therefore places
          // one bet, not one per frame.
          if ((Input.GetKeyDown(KeyToDetect)) || (Input.GetKeyDown(KeyToDetect2)))
          {
            if (Application.loadedLevelName.Equals("TripleWheel"))
            {
              if (!gameLogic.isWindowopend)
              {
                   PlaceBet();
              }
            }
            else
            {
              if (!gameLogicTimer.isWindowopend)
              {
                   PlaceBet();
              }
            }
          }
    }
  }

  /// <summary>
  /// In the TripleWheel scene, a manual bet clears _isAbleToRebet after placement. The hover
  /// highlight is reset because the click ends the interaction.
  /// </summary>
  public void OnClick()
  {
    PlaceBet();

    if (Application.loadedLevelName.Equals("TripleWheel"))
    {
      gameLogic._isAbleToRebet = false;
    }
    if (highlightOnHover != null)
    {
      highlightOnHover.Play("ExitNumber");
    }
  }

  /// <summary>
  /// IsPlacingBet lives on the shared controller, so it blocks a second placement from any cell
  /// while one is running. It is set before and cleared after the synchronous call.
  /// </summary>
  void PlaceBet()
  {
    if (Application.loadedLevelName.Equals("TripleWheel"))
    {
      if ((!gameLogic.autowaittime) && (!gameLogic.IsPlacingBet))
      {
        gameLogic.IsPlacingBet = true;

        PlacingBet();

        gameLogic.IsPlacingBet = false;
      }
    }
    else
    {

      if (!gameLogicTimer.IsPlacingBet)
      {
        gameLogicTimer.IsPlacingBet= true;

        TimerPlacingBet();

        gameLogicTimer.IsPlacingBet = false;
      }
    }

  }

  public void sendRandomBets(int val)
  {
  }

  /// <summary>
  /// Places val random bets. The guards stop at the first failing check. A passing run clears this
  /// type's existing bets and then draws numbers from 0–99, because isForTriple is false.
  /// </summary>
  public void makeBetRandom(int val)
  {
    if (Application.loadedLevelName == "TripleWheel")
    {
     if(gameLogic.isWheelRotating)
     {
       gameLogic.ShowTweenLabel("Please wait");
       return;
     }else if (gameLogic.getIsAutoPlay())
     {
       gameLogic.ShowTweenLabel("Please wait");
       return;
     }else if (gameLogic.isRefreshChips)
     {
       gameLogic.ShowTweenLabel("Accept Refresh Amount");
       return;
     }else if (gameLogic.rebetButton.active)
     {
       gameLogic.ShowTweenLabel("Please Click on Rebet button");

       return;
     }
     else if(gameLogic.getDBalance()<=0)
     {
       gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
             }
     if(gameLogic.BetAmt() == 0)
     {
             gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
             return;
     }else if (gameLogic.getDBalance() < ((gameLogic.BetAmt())*(val)))
       {
                 gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
                 return;
               }

         else if (gameLogic.totalBetLabel.text.Trim().Length != 0  && ((gameLogic.BetAmt())*(val)+double.Parse(gameLogic.totalBetLabel.text))>300000)
         {
                   gameLogic.ShowTweenLabel("Bet Can't Be Placed As It Exceeds MaxBet");
                    return;
                  }
     else
     {
        gameLogic.clearAllBetsByType((int)betType, this.gameObject.name.Trim('t'),true,0);
          }
    }
    else
    {
    if (gameLogicTimer.BIsWheelRotating())
    {
      gameLogicTimer.ShowAlert("Please wait");
      return;
    }
    else if (gameLogicTimer.isRefreshChips)
    {
      gameLogicTimer.ShowAlert("Accept Refresh Amount");
      return;
    }

    else if (gameLogicTimer.rebetButton.active)
    {
      gameLogicTimer.ShowAlert("Please Click on Rebet button");

      return;
    }
    else if(gameLogicTimer.getDBalance()<=0)
    {
      gameLogicTimer.ShowAlert("Insufficient Balance To Place Bet ");
              }
    if(gameLogicTimer.BetAmt() == 0)
    {
              gameLogicTimer.ShowAlert("Please select a Chip before placing bets!");
              return;
    }
    else if (gameLogicTimer.getDBalance() < ((gameLogicTimer.BetAmt())*(val)))
      {
                gameLogicTimer.ShowAlert("Insufficient Balance To Place Bet ");
                return;
              }

        else if (gameLogicTimer.totalBetLabel.text.Trim().Length != 0  && ((gameLogicTimer.BetAmt())*(val)+double.Parse(gameLogicTimer.totalBetLabel.text))>300000)
        {
                  gameLogicTimer.ShowAlert("Bet Can't Be Placed As It Exceeds MaxBet");
                   return;
                 }
    else
    {
       gameLogicTimer.clearAllBetsByType((int)betType, this.gameObject.name.Trim('t'),true,0);
         }
  }

    // Only reached when no guard returned, because each guard exits the method.
    getRandomNumbers(val,false);
  }

  /// <summary>
  /// Same guards and clearing as makeBetRandom. The draw uses the controller's currRange, so
  /// numbers land in the currently selected hundred block.
  /// </summary>
  public void makeTripleRandom(int val)
  {
    if (Application.loadedLevelName == "TripleWheel")
    {
      if (gameLogic.isWheelRotating)
      {
        gameLogic.ShowTweenLabel("Please wait");
        return;
      } else if (gameLogic.getIsAutoPlay()) {
        gameLogic.ShowTweenLabel("Please wait");
        return;
      } else if (gameLogic.isRefreshChips) {
        gameLogic.ShowTweenLabel("Accept Refresh Amount");
        return;
      } else if (gameLogic.rebetButton.active) {
        gameLogic.ShowTweenLabel("Please Click on Rebet button");

        return;
      }
      else if(gameLogic.getDBalance()<=0)
      {
        gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
              }
      if(gameLogic.BetAmt() == 0)
      {
              gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
              return;
      }else if (gameLogic.getDBalance() < ((gameLogic.BetAmt())*(val)))
        {
                  gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
                  return;
                }

          else if (gameLogic.totalBetLabel.text.Trim().Length != 0  && ((gameLogic.BetAmt())*(val)+double.Parse(gameLogic.totalBetLabel.text))>300000)
          {
                    gameLogic.ShowTweenLabel("Bet Can't Be Placed As It Exceeds MaxBet");
                     return;
                   }
      else
      {
         gameLogic.clearAllBetsByType((int)betType, this.gameObject.name.Trim('t'),true,0);
           }
    }
    else
    {
      if (gameLogicTimer.BIsWheelRotating())
      {
        gameLogicTimer.ShowAlert("Please wait");
        return;
      } else if (gameLogicTimer.isRefreshChips) {
        gameLogicTimer.ShowAlert("Accept Refresh Amount");
        return;
      } else if (gameLogicTimer.rebetButton.active) {
        gameLogicTimer.ShowAlert("Please Click on Rebet button");

        return;
      }
      else if(gameLogicTimer.getDBalance()<=0)
      {
        gameLogicTimer.ShowAlert("Insufficient Balance To Place Bet ");
              }
      if(gameLogicTimer.BetAmt() == 0)
      {
              gameLogicTimer.ShowAlert("Please select a Chip before placing bets!");
              return;
      }else if (gameLogicTimer.getDBalance() < ((gameLogicTimer.BetAmt())*(val)))
        {
                  gameLogicTimer.ShowAlert("Insufficient Balance To Place Bet ");
                  return;
                }

          else if (gameLogicTimer.totalBetLabel.text.Trim().Length != 0  && ((gameLogicTimer.BetAmt())*(val)+double.Parse(gameLogicTimer.totalBetLabel.text))>300000)
          {
                    gameLogicTimer.ShowAlert("Bet Can't Be Placed As It Exceeds MaxBet");
                     return;
                   }
      else
      {
         gameLogicTimer.clearAllBetsByType((int)betType, this.gameObject.name.Trim('t'),true,0);
           }
    }

    getRandomNumbers(val,true);
  }

  /// <summary>
  /// The TripleWheel path. Long-press removal takes priority over adding, and the chip check runs
  /// before either.
  /// </summary>
  void PlacingBet()
  {
    if (gameLogic.isWheelRotating)
    {
      gameLogic.ShowTweenLabel("Please wait");
      return;
    }else if (gameLogic.getIsAutoPlay())
    {
      gameLogic.ShowTweenLabel("Please wait");
      return;
    }else if (gameLogic.isRefreshChips)
    {
      gameLogic.ShowTweenLabel("Accept Refresh Amount");
      return;
    }else if (gameLogic.rebetButton.active)
    {
      gameLogic.ShowTweenLabel("Please Click on Rebet button");

      return;
    }
    else if(gameLogic.getDBalance()<=0)
    {
      gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
            }
    if(gameLogic.BetAmt() == 0)
    {
            gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
            return;
    }
    else  if (m_bRemoveBet)
    {
      gameLogic.RemoveBet((int)betType, betPos, (int)tabGroup);

      return;
    }
    else
    {
      if (!gameLogic.BIsWheelRotating())
      {
        if(betType == BetType.ROW || betType == BetType.COL || betType == BetType.TRIPLEROW || betType == BetType.TRIPLECOL)
        {
          // betPos must be an integer name for group cells, or int.Parse throws.
          generateGroupBet((int)betType,int.Parse(betPos));
          return;
        }else
        {
        // The cell's own collider is passed by ref, so the controller may replace the reference
        // held in thisCollider.
        gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit, (int)tBetType, (int)tabGroup);
      }
      }
    }
  }

  /// <summary>
  /// Builds the ten positions a row or column bet covers. maxBetCheckFlag is cleared first because
  /// printNumbers stops adding as soon as the controller sets it.
  /// </summary>
  void generateGroupBet(int bettype,int betpos)
  {
    int[] numbers = new int[10];
    switch (bettype) {
      case (int)BetType.ROW:
      case (int)BetType.TRIPLEROW:
      // Row positions include the tab offset. For example, row 3 in tab TwoHundred gives 230
      // through 239.
      for (int i = 0; i < 10; i++) {
        numbers[i] = GetMultiplierValue(betpos,i,(int)tabGroup);
      }
        break;
    case (int)BetType.COL:
    case (int)BetType.TRIPLECOL:
      // Column positions do not include the tab offset. For example, column 4 gives 4, 14, 24 and
      // so on up to 94.
      for (int j = 0; j < 10; j++) {
        numbers[j] = (j*10) + betpos;
      }
        break;
    }

    if (Application.loadedLevelName == "TripleWheel")
    {
      gameLogic.maxBetCheckFlag = false;
    }
    else {
      gameLogicTimer.maxBetCheckFlag = false;
    }
    printNumbers(numbers,bettype,betpos);
      }

    int GetMultiplierValue(int betPos,int i,int tabGroup)
    {
      int bet = (((betPos * 10) + (i))+tabGroup);
      return bet;
    }

  /// <summary>
  /// The timer-scene path. Besides the common guards, it requires BetAcceptFlag, and it adds only
  /// when BIsTableMaxBetLimit is false.
  /// </summary>
  void TimerPlacingBet()
  {
    if (gameLogicTimer.BIsWheelRotating())
    {
      gameLogicTimer.ShowAlert("Please wait");
      return;
    }
    else if (gameLogicTimer.isRefreshChips)
    {
      gameLogicTimer.ShowAlert("Accept Refresh Amount");
      return;
    }
    else if (!gameLogicTimer.BetAcceptFlag)
    {
      gameLogicTimer.ShowAlert("No More Play Please");
      return;
    }
    else if (gameLogicTimer.rebetButton.active==true)
    {
      gameLogicTimer.ShowAlert("Please Click on Rebet button");
      return;
    }
    else if(gameLogicTimer.getDBalance()<=0)
    {
      gameLogicTimer.ShowAlert("Insufficient Balance To Place Bet ");
            }
    if(gameLogicTimer.BetAmt() == 0)
    {
            gameLogicTimer.ShowAlert("Please select a Chip before placing bets!");
            return;
    }
    else  if (m_bRemoveBet)
    {
      gameLogicTimer.RemoveBet((int)betType, betPos, (int)tabGroup);
      return;
    }
    else
    {
      if (!gameLogicTimer.BIsWheelRotating()  && !gameLogicTimer.BIsTableMaxBetLimit())
      {
        if(betType == BetType.ROW || betType == BetType.COL || betType == BetType.TRIPLEROW || betType == BetType.TRIPLECOL)
        {
          generateGroupBet((int)betType,int.Parse(betPos));
          return;
        }else
        {
        gameLogicTimer.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit, (int)tBetType, (int)tabGroup);
      }
      }
    }
  }

  /// <summary>
  /// Draws size distinct numbers in [min, max). The upper bound is exclusive in Random.Next, so
  /// currRange 300 gives 300–399. size must not exceed the 100 available values, or the loop cannot
  /// finish.
  /// </summary>
  void getRandomNumbers(int size , bool isForTriple)
  {
    int currRanges;
    if (Application.loadedLevelName.Equals("TripleWheel"))
    {
        currRanges = gameLogic.currRange;
    }
    else
    {
      currRanges = gameLogicTimer.currRange;
    }
    // A non-triple draw uses the first block, 0–99, whatever range the controller has selected.
    if (!isForTriple)
    {
      currRanges = 0;
    }
    int[] numbers = new int[size];

     switch (currRanges) {
       case 0:
       min = 0;
       max = 100;
       break;
     case 100:
       min = 100;
       max = 200;
       break;
       case 200:
       min = 200;
       max = 300;
       break;
       case 300:
       min = 300;
       max = 400;
       break;
       case 400:
       min = 400;
       max = 500;
       break;
       case 500:
       min = 500;
       max = 600;
       break;
       case 600:
       min = 600;
       max = 700;
       break;
       case 700:
       min = 700;
       max = 800;
       break;
       case 800:
       min = 800;
       max = 900;
       break;
       case 900:
       min = 900;
       max = 1000;
       break;
       default:
       break;
     }


     // Pre-filling with -1 stops isExist from treating the array's default zeros as already drawn.
     // Without it, 0 could never be chosen.
     numbers = fillEmpty(numbers);
     System.Random random = new System.Random();
    int i = 0;
    // Rejection sampling: a repeated number is discarded and i stays the same, so the loop ends
    // only after size unique numbers have been stored.
    while (i < numbers.Length)
    {
      int number = random.Next(min, max);
      if (!isExist(numbers, number))
      {
        numbers[i] = number;
        i++;
      }
    }

    printNumbers(numbers);

  }

  /// <summary>
  /// Places one bet per drawn number. COMBO cells look up the plain collider by the number's text,
  /// and other types use the triple collider, which is passed by ref along with this cell's
  /// position.
  /// </summary>
  void printNumbers(int[] numbers)
  {
    Collider col ;

    if (Application.loadedLevelName == "TripleWheel")
    {
      for (int i = 0; i < numbers.Length; i++)
      {
          if(this.betType == BetType.COMBO)
          {
              col = gameLogic.getColliderByName(numbers[i] + "");
          }
          else
          {
              col = gameLogic.getTripleColByName(numbers[i] + "");
          }
      gameLogic.AddSFSBetObject((int)betType, numbers[i] + "", transform.position, ref col, minBetLimit, maxBetLimit, (int)tBetType, (int)tabGroup);
      }
    }
    else
    {
      for (int i = 0; i < numbers.Length; i++)
      {
          if(this.betType == BetType.COMBO)
          {
              col = gameLogicTimer.getColliderByName(numbers[i] + "");
          }
          else
          {
              col = gameLogicTimer.getTripleColByName(numbers[i] + "");
          }
      gameLogicTimer.AddSFSBetObject((int)betType, numbers[i] + "", transform.position, ref col, minBetLimit, maxBetLimit, (int)tBetType, (int)tabGroup);
      }
    }

  }


  /// <summary>
  /// The group version uses AddSFSBetObjectGroup. Row and column use plain colliders, and the
  /// triple variants use triple colliders.
  /// </summary>
  void printNumbers(int[] numbers, int groupbetType , int betPosNo)
  {
    Collider col ;
    if (Application.loadedLevelName == "TripleWheel")
    {

      for (int p = 0; p < numbers.Length; p++)
      {
        if (groupbetType == (int)BetType.ROW || groupbetType == (int)BetType.COL) {
         gameLogic.getColliderByName(numbers[p] + "");
        }else{
            gameLogic.getTripleColByName(numbers[p] + "");
        }
      }

      for (int i = 0; i < numbers.Length; i++)
      {
        // The flag was cleared in generateGroupBet. Once the controller sets it during this loop,
        // the remaining positions are left unbet.
        if(gameLogic.maxBetCheckFlag){
            break;
        }

        if (groupbetType == (int)BetType.ROW || groupbetType == (int)BetType.COL) {
        col = gameLogic.getColliderByName(numbers[i] + "");
        }else{
          col = gameLogic.getTripleColByName(numbers[i] + "");
        }
          gameLogic.AddSFSBetObjectGroup((int)betType, numbers[i] + "", transform.position, ref col, minBetLimit, maxBetLimit, (int)tBetType, (int)tabGroup);

      }
    }
    else
    {
      for (int p = 0; p < numbers.Length; p++)
      {
        if (groupbetType == (int)BetType.ROW || groupbetType == (int)BetType.COL) {
         gameLogicTimer.getColliderByName(numbers[p] + "");
        }else{
            gameLogicTimer.getTripleColByName(numbers[p] + "");
        }
      }

      for (int i = 0; i < numbers.Length; i++)
      {
        if(gameLogicTimer.maxBetCheckFlag){
            break;
        }
        if (groupbetType == (int)BetType.ROW || groupbetType == (int)BetType.COL) {
        col = gameLogicTimer.getColliderByName(numbers[i] + "");
        }else{
          col = gameLogicTimer.getTripleColByName(numbers[i] + "");
        }
          gameLogicTimer.AddSFSBetObjectGroup((int)betType, numbers[i] + "", transform.position, ref col, minBetLimit, maxBetLimit, (int)tBetType, (int)tabGroup);

          }
    }
  }

  /// <summary>
  /// Writes -1 into every slot and returns the same array instance. It does not make a copy.
  /// </summary>
  int[] fillEmpty(int[] numbers)
  {
    for (int i = 0; i < numbers.Length; i++)
    {
      numbers[i] = -1;
    }
    return numbers;
  }

  /// <summary>
  /// Linear scan that returns true on the first match. A number that is absent scans the whole
  /// array, which is fine for sizes up to 100.
  /// </summary>
  bool isExist(int[] numbers, int number)
  {
    bool found = false;
    for (int j = 0; j < numbers.Length; j++)
    {
      if (found == true)
        break;
      else if (numbers[j] == number)
      {
        found = true;
      }
    }

    return found;
  }


}
