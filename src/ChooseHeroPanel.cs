/*
 * Drives a hero-skin selection panel with a pet section beside it. Awake wires the widgets, builds
 * the filtered and ranked hero list in GetTagsHero, and starts a coroutine that places one
 * HeroHead per hero in a three-column grid. RefreshHeadData repeats that clear, filter and build
 * cycle, as it does after a skin is composited. RefreshHeroSkillData fills the detail area from
 * the skin config and decides whether selecting, compositing from pieces or a get-route button is
 * offered; showSkinData, which it sets, is what SureButtonClick and SynthesisLogic act on. Pet
 * data is read from Lua through LuaFramework.Util.CallMethod: a tap feeds one food, while holding
 * the feed button animates the bar in Update and sends the held count on release, and the server
 * reply then resets the bar from stored data.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using LitJson;

public class ChooseHeroPanel : MonoBehaviour, UI_Pop_Listener
{
    GameObject heroHead;
    GameObject headPosition;
    public UIButton sureButton;
    GameObject skillDes;
    GameObject skillAndHp;
    UILabel hpLabel;
    UILabel heroName;
    UISprite heroSkin;
    /// <summary>
    /// Transform of the most recently placed head. AddHasHeroHead places the next head relative to
    /// it, and null means the next head goes to FIRST_HEAD_POS.
    /// </summary>
    Transform lastHasHero = null;
    /// <summary>
    /// RefreshHeadBorder moves the selected border from lastSelectedHead to lastClickedHead, so
    /// lastClickedHead must be non-null whenever a selection is confirmed.
    /// </summary>
    public HeroHead lastClickedHead = null;
    public HeroHead lastSelectedHead = null;
    /// <summary>
    /// Skill table keyed by skill id. If it is assigned before Awake it is kept; otherwise Awake
    /// loads it. RefreshHeroSkillData skips every skill slot while it is null.
    /// </summary>
    public Dictionary<int, SkillData> skillConfigItem;

    UILabel gold_label;
    UILabel diamond_label;
    /// <summary>
    /// Config of the skin now shown in the detail area, set by RefreshHeroSkillData.
    /// SureButtonClick and SynthesisLogic both read its id, so neither works before a skin has been
    /// shown.
    /// </summary>
    SkinItemConfig showSkinData;
    /// <summary>
    /// Grid spacing between head columns (x) and rows (y). Rows run downward because yhDistance is
    /// negative.
    /// </summary>
    int xhDistance = 140;
    int yhDistance = -170;
    UIButton toGetButton;
    UIButton compositeButton;
    UILabel titleLable;
    /// <summary>
    /// Local position of the first head in the scroll view. The three columns sit at x -70, 70 and
    /// 210, and RefreshUI measures row offsets from this y.
    /// </summary>
    Vector3 FIRST_HEAD_POS = new Vector3(-70, 220, 0);
    ParticleSystem changeSkinEffect;
    ParticleSystem compositeSkinEffect;
    GameObject piece;
    UILabel pieceProgress;
    GameObject heroShopBtn;
    GameObject selectedIcon;
    /// <summary>
    /// Heroes that pass GetTagsHero's filter, in display order. The head coroutine reads this list,
    /// so it must be filled before InitHead runs.
    /// </summary>
    List<HeroSkinSystem> allHero = new List<HeroSkinSystem>();
    /// <summary>
    /// Heads built so far by the coroutine, in allHero order. GetIndexOfSkinId and clickHeroById
    /// only see heads that have already been added.
    /// </summary>
    public List<HeroHead> allHeroHead = new List<HeroHead>();
    /// <summary>
    /// Enumerator of the current head build. It is kept so InitHead can stop it and RefreshUI can
    /// drain it synchronously.
    /// </summary>
    IEnumerator headBuilder;
    /// <summary>
    /// Hero id to select once its head is built; -1 means none. The coroutine resets it to -1 after
    /// the first match, so it applies only once.
    /// </summary>
    public int initId = -1;

    public GameObject cancleBtn ;
    public GameObject choosePetBtn;
    public UISprite petSkill;
    public GameObject petSkillDes;
    public GameObject petModelCollider;
    /// <summary>
    /// Set by GiveFoodLogicAll while the feed button is held. Update animates the power bar only
    /// while this is true.
    /// </summary>
    public bool isPetBtnDown = false;
    public float downAllTime = 0.0f;
    private UIProgressBar pBar;
    private UILabel petLb;
    /// <summary>
    /// Local copies of the pet's power and its maximum. RefreshPetPower seeds them, and Update
    /// advances curPowerNum during a hold so the label can run ahead of the server.
    /// </summary>
    private int curPowerNum =0;
    private int curPetMaxPower = 0;
    public bool isTest = false;
    public int skinIddddddd = 1;

	/// <summary>
	/// Order matters here. InitComponent finds headPosition and the head prefab that the head
	/// coroutine needs, and GetTagsHero fills allHero before InitHead hands that list to the
	/// coroutine.
	/// </summary>
	void Awake () {
		InitComponent();
        if (skillConfigItem == null)
        {
            this.skillConfigItem = LoadSkill.getSkillDictionary("CSV/skill");
        }
        GetTagsHero();
        InitHead();
	}

    /// <summary>
    /// pBar and petLb are looked up here, before SetChoosePet, because a chosen pet leads
    /// SetChoosePet through InitPetPowerUI to RefreshPetPower, which reads pBar.
    /// </summary>
    void Start()
    {
        gold_label.text = Singleton<UserDataManager>.Instance.CoinNum.ToString();
        diamond_label.text = Singleton<UserDataManager>.Instance.DiamondNum.ToString();
        pBar = transform.Find("petSetting/petPowerProgressGo/petPowerBg").GetComponent<UIProgressBar>();
        petLb = transform.Find("petSetting/petPowerProgressGo/petPowerBg/progressLb").GetComponent<UILabel>();
        SetChoosePet();
    }
	
    /// <summary>
    /// Caches each widget by its path under this transform and attaches click handlers, so the
    /// paths must match the prefab hierarchy. petSkillDes, petSkill and petModelCollider are used
    /// here without a lookup, so they must already be assigned on the component.
    /// </summary>
    void InitComponent()
    {
        titleLable = transform.Find("title_bg/Label").GetComponent<UILabel>();
        titleLable.text = Singleton<LanguageManager>.Instance.getLanguageByTID("panel_title_hero");    
        heroHead = Resources.Load("UIPanels/hero_Head") as GameObject;
        headPosition = transform.Find("hero_Bg/Scroll View").gameObject;
        heroSkin = transform.Find("HeroSkin").GetComponent<UISprite>();
        hpLabel = transform.Find("skillAndHp/hps").GetComponent<UILabel>();
        skillAndHp = transform.Find("skillAndHp").gameObject;
        sureButton = transform.Find("SureButton").GetComponent<UIButton>();
        sureButton.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("button_select");
        gold_label = transform.Find("title_bg/Num_gold/gold_label").GetComponent<UILabel>();
        diamond_label = transform.Find("title_bg/Num_diamond/diamond_label").GetComponent<UILabel>();
        heroName = transform.Find("HeroName").GetComponent<UILabel>();
        toGetButton = transform.Find("ToGetButton").GetComponent<UIButton>();
        toGetButton.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("to_get_piece");
        compositeButton = transform.Find("CompositeButton").GetComponent<UIButton>();
        compositeButton.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("composite");
        skillDes = transform.Find("SkillDes").gameObject;
        compositeButton = transform.Find("CompositeButton").GetComponent<UIButton>();
        UIEventListener.Get(compositeButton.gameObject).onClick = SynthesisLogic;
        skillDes = transform.Find("SkillDes").gameObject;
        UIEventListener.Get(sureButton.gameObject).onClick = SureButtonClick;
        // Tapping the open description hides it, and tapping the skill-and-hp area toggles it, so
        // either tap can close it.
        UIEventListener.Get(skillDes.gameObject).onClick = delegate(GameObject obj)
        {
            skillDes.SetActive(false);
        };
        UIEventListener.Get(skillAndHp.gameObject).onClick = delegate(GameObject obj)
        {
            skillDes.SetActive(!skillDes.activeSelf);
        };
        changeSkinEffect = heroSkin.transform.Find("ChangeSkin/Particle System").GetComponent<ParticleSystem>();
        piece = transform.Find("Piece").gameObject;
        pieceProgress = piece.transform.Find("pictureLabel").GetComponent<UILabel>();
        heroShopBtn = transform.Find("heroShopBtn").gameObject;
        UIEventListener.Get(heroShopBtn).onClick = OnSkinShop;
        compositeSkinEffect = heroSkin.transform.Find("Hecheng/Resurrection").GetComponent<ParticleSystem>();
        selectedIcon = transform.Find("selected_icon").gameObject;
        selectedIcon.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("be_used");

        choosePetBtn = transform.Find("choosePetBtn").gameObject;
        UIEventListener.Get(choosePetBtn).onClick = OpenChoosePetPanel;
        choosePetBtn.transform.Find("Label").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("change_pet_btn_desc");
        // The pet skill description opens only from the skill icon and closes only when it is
        // tapped itself.
        UIEventListener.Get(petSkillDes.gameObject).onClick = delegate(GameObject obj) {
            petSkillDes.SetActive(false);
        };
        UIEventListener.Get(petSkill.gameObject).onClick = delegate(GameObject obj)
        {
            petSkillDes.SetActive(true);
        };
        UIEventListener.Get(petModelCollider).onClick = petModelLogic;
    }
      /// <summary>
      /// The pet model is destroyed before the Lua pet panel opens. SetChoosePet can build a fresh
      /// one later, as popUIOfShowThis does.
      /// </summary>
      public void OpenChoosePetPanel(GameObject go)
    {
        GzTK.TKEvent("TKE_PET_CHOOSE_CLICKED");
        destroyPetModel();
        UIManager.CreateUIOfLua("ChoosePetPanel");
        
    }
 
    /// <summary>
    /// 皮肤碎片合成逻辑
    /// </summary>
    /// <param name="go"></param>
    public void SynthesisLogic(GameObject go)
    {
        // Looks up the piece recipe for the shown skin and reads how many pieces are held,
        // counting a missing prop record as zero. The request goes out only when the held count
        // reaches pieceNum: 10 held of 10 needed sends pieceId, while 9 held, or no recipe at all,
        // makes the click do nothing.
        SkinHeroPieceDicItem pGetSkinHeroPieceDicItem = Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItem(showSkinData.id);
        Debugger.LogError(pGetSkinHeroPieceDicItem==null);
        if (pGetSkinHeroPieceDicItem != null)
        {
            PropVarDataItem pPropVarData = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(pGetSkinHeroPieceDicItem.pieceId);
            int iNum = 0;
            if (pPropVarData != null)
            {
                iNum = pPropVarData.propNum;
            }
            if (iNum >= pGetSkinHeroPieceDicItem.pieceNum)
            {
                UIManager.showLoading(true);
                JsonObject jsonObj = new JsonObject();
                if (pGetSkinHeroPieceDicItem != null)
                {
                    jsonObj.encode("pieceId", pGetSkinHeroPieceDicItem.pieceId);
                    Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Synthesis_Skin, jsonObj, string.Empty, SynthesisDataLogic);
                }
            }
        }
    }

    /// <summary>
    /// Handles the composite reply. Loading is hidden first so it clears on every reply, and the
    /// panel changes only when the outer code is 0 and the inner data code is 1.
    /// </summary>
    public void SynthesisDataLogic(NetData netData)
    {
        UIManager.showLoading(false);
        JsonData json = JsonMapper.ToObject(netData._data);
        // The body is parsed twice: first loosely, to check that a code field exists and equals 0,
        // then into SynthesisSkinDataBase for the payload.
        if (((IDictionary)json).Contains("code"))
        {
            int code = (int)json["code"];
            if (code == 0)
            {
                SynthesisSkinDataBase rst = JsonMapper.ToObject<SynthesisSkinDataBase>(netData._data);
                if (rst.data.code == 1)
                {
                    Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("composite_success"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
                    Singleton<PropVarDataManger>.Instance.RefreshAllPropStr(rst.data.changeValue);//刷新碎片数量
                    Singleton<UserDataManager>.Instance.setUnlockSkinId(rst.data.skinId, true);//本地保存解锁的id
                    Singleton<HeroSkinManager>.Instance.setSelectHeroSkin(rst.data.skinId, rst.data.skinId);
                    Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(rst.data.skinId);
                    // Heads are rebuilt because the composited hero is now owned, which can change
                    // which heroes pass GetTagsHero and where they rank.
                    RefreshHeadData();
                    changeSkinEffect.transform.parent.gameObject.SetActive(false);
                    compositeSkinEffect.Play();
                    changeSkinEffect.transform.parent.gameObject.SetActive(true);
                    GzTK.TKEventOfValue("TKE_1220_SYNTHESIS_SKIN", rst.data.skinId.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Runs the hold-to-feed animation. Every 0.25 s while isPetBtnDown is set, the bar gains 0.1,
    /// curPowerNum gains 2 and allEatNum counts one more food. Nothing is sent from here;
    /// GiveFoodLogicAll sends allEatNum when the button is released.
    /// </summary>
    void Update()
    {
        if (isPetBtnDown == true)
        {
            timeAdd = timeAdd + Time.deltaTime;
            if (timeAdd >= 0.25f)
            {
                timeAdd = 0.0f;
                if (pBar != null)
                {
                    // Food stock and pet power are read again on each tick. A current pet id of 0
                    // means no pet and skips the tick.
                    int petFoodNum = Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(700);
                    int curChoosePetId = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetCurChoosePetId", new object[0])[0].ToString());
                    if (curChoosePetId != 0)
                    {
                        int petCurPower = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetPetPowerData", new object[] { curChoosePetId })[0].ToString());
                        int petMaxPower = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetPetPowerData", new object[] { curChoosePetId })[1].ToString());
                        // Room is counted in foods at 2 power each, using integer division: power
                        // 10 of 20 gives (20 - 10) / 2 = 5.
                        int petCanEatNum = (petMaxPower - petCurPower) / 2;
                        // When the stock cannot more than fill the room, the bar may rise only 0.1
                        // per food in stock. With power 10 of 20 and 3 foods, ticks continue while
                        // the value is below 0.5 + 0.3 = 0.8.
                        if (petCanEatNum >= petFoodNum)
                        {
                            petCanEatNum = petFoodNum;
                            if (pBar.value < (float)petCurPower / (float)petMaxPower + petCanEatNum * 0.1)
                            {
                                pBar.value = pBar.value + 0.1f;
                                curPowerNum = curPowerNum + 2;
                                // The label stops at the maximum, even though curPowerNum keeps
                                // counting in steps of 2.
                                if (curPowerNum <= curPetMaxPower)
                                {
                                    petLb.text = curPowerNum + "/" + curPetMaxPower;
                                }
                                allEatNum++;
                            }
                        }
                        else
                        {
                            // When the stock exceeds the room, ticks continue until the bar
                            // reaches 1.
                            if (pBar.value < 1.0f)
                            {
                                pBar.value = pBar.value + 0.1f;
                                curPowerNum = curPowerNum + 2;
                                if (curPowerNum <= curPetMaxPower)
                                {
                                    petLb.text = curPowerNum + "/" + curPetMaxPower;
                                }
                                allEatNum++;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the heads, then selects the head for skinId and moves the scroll panel so that
    /// head's row sits at the top of the view. A head whose hero owns skinId must exist, because
    /// GetIndexOfSkinId returns null otherwise.
    /// </summary>
    public void RefreshUI(int skinId)
    {
        RefreshHeadData();
        // The heads are built a frame later by a coroutine, so they are built here at once.
        StopCoroutine(headBuilder);
        // Draining works because the first yielded list and each WaitForSeconds are only values
        // handed back by MoveNext. Only a running coroutine actually waits on them, so this loop
        // finishes every head in the current frame.
        while (headBuilder.MoveNext()) { }
        HeroHead head = GetIndexOfSkinId(skinId);
        head.BeSelected(head.gameObject);
        UIPanel panel = headPosition.transform.GetComponent<UIPanel>();
        Debugger.LogError("head.gameObject.transform.localPosition.y===*****"+head.gameObject.transform.localPosition.y);
        // rowOffset is how far the chosen head sits below the first row. A head at y -120 gives
        // 340.
        float rowOffset = Mathf.Abs((int)head.gameObject.transform.localPosition.y - FIRST_HEAD_POS.y);
        // The panel moves up by rowOffset and the clip offset moves down by the same amount, which
        // scrolls the content while the visible area stays put. With rowOffset 340 the panel goes
        // to y 346 and the offset to -346.
        panel.gameObject.transform.localPosition = new Vector3(0 , 6 + rowOffset , 0);
        panel.clipOffset = new Vector2(0 , -6 - rowOffset);

    }
     /// <summary>
     /// Empties allHeroHead and starts a new build coroutine over allHero. Old head objects are not
     /// destroyed here, so a rebuild needs ClearHead first, while allHeroHead still lists them.
     /// </summary>
     void InitHead()
    {

        allHeroHead.Clear();
        // A build still running would add its heads to the new list.
        if (headBuilder != null)
        {
            StopCoroutine(headBuilder);
        }
        headBuilder = InitHeadOfParam(allHero);
        StartCoroutine(headBuilder);
    }

    /// <summary>
    /// Rebuilds allHero from the manager's skin systems, keeping each hero that is owned and each
    /// origin-6 hero with at least one piece held. For any other origin the piece count stays 0, so
    /// those heroes appear only when owned. The kept list is then sorted by sortIndex and, on ties,
    /// by skinIndex from the skin config.
    /// </summary>
    void GetTagsHero()
    {
        if (allHero.Count > 0)
        {
            allHero.Clear();
        }
        List<HeroSkinSystem> heros = Singleton<HeroSkinManager>.Instance.skinSystemList;

        for (int i = 0; i < heros.Count; i++)
        {
            int hero_id = heros[i].hero_id;
            int num = 0;

            if (HeroSkinManager.GetHeroOrigin(hero_id) == 6)
            {
                SkinHeroPieceDicItem pGetSkinHeroPieceDicItem = Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItem(hero_id);//添加显示碎片
                int pieceID = 0;
                if (pGetSkinHeroPieceDicItem != null)
                {
                    pieceID = pGetSkinHeroPieceDicItem.pieceId;
                }

                PropVarDataItem pPropVarData = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(pieceID);//获取碎片
                if (pPropVarData != null)
                {
                    num = pPropVarData.propNum;
                }
                else
                {
                    num = 0;
                }


            }
            if (heros[i].isHasHero()) { 
                    allHero.Add(heros[i]);
            }
            else if(HeroSkinManager.GetHeroOrigin(hero_id) == 6 && num >0)
            {
                allHero.Add(heros[i]); 
            }
        }

        // Example: a hero flagged new ranks 1 and comes before one whose buy is 6, which ranks 2.
        // Two heroes with buy 9 both rank 3 and are ordered by skinIndex.
        allHero.Sort(delegate (HeroSkinSystem x, HeroSkinSystem y)
        {
            SkinItemConfig sx = Singleton<HeroSkinManager>.Instance.getSkinItemConfig(x.hero_id);
            SkinItemConfig sy = Singleton<HeroSkinManager>.Instance.getSkinItemConfig(y.hero_id);
            int sxi = sortIndex(x);
            int syi = sortIndex(y);
            if (sxi == syi)
            {
                return sx.skinIndex.CompareTo(sy.skinIndex);
            }
            else
            {
                return sxi - syi;
            }
            
        });
    }


    /// <summary>
    /// Coroutine that adds one head per hero, waiting 0.01 s between heads. A head whose hero has
    /// the user's current skin is selected and confirmed through SureButtonClick, which sets the
    /// selected border. A head matching initId is selected after that check.
    /// </summary>
    IEnumerator InitHeadOfParam(List<HeroSkinSystem> heroList)
    {
        // Yielding a plain object makes a running coroutine wait one frame before the first head
        // is added.
        yield return heroList;
        for (int i = 0; i < heroList.Count; i++)
        {
            HeroHead obj = AddHasHeroHead();
            obj.SetData(heroList[i]);
            if (heroList[i].isHasSkin(Singleton<UserDataManager>.Instance.getSkinId()))
            {
                obj.BeSelected(obj.gameObject);
                SureButtonClick(this.gameObject);
            }
            if (initId == heroList[i].hero_id)
            {
                initId = -1;
                obj.BeSelected(this.gameObject);
            }

            
            allHeroHead.Add(obj);
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Builds one head for the user's current skin, selects and confirms it, then adds it to
    /// allHeroHead. The head is placed after lastHasHero like any other.
    /// </summary>
    void InitHeadBeSelected()
    {
        HeroSkinSystem heroSkinItem = Singleton<HeroSkinManager>.Instance.getSkinSystem(Singleton<UserDataManager>.Instance.getSkinId());
        if (heroSkinItem == null)
        {
            Debug.LogError("UserDataManager.Instance.getSkinId()" + Singleton<UserDataManager>.Instance.getSkinId() + " : is null");
        }
        HeroHead obj = AddHasHeroHead();
        obj.SetData(heroSkinItem);
        obj.BeSelected(obj.gameObject);
        SureButtonClick(this.gameObject);
        allHeroHead.Add(obj);
    }

    /// <summary>
    /// Linear search that returns the first built head whose hero has skinId among its skins, or
    /// null when no built head does. Heads the coroutine has not built yet are not found.
    /// </summary>
    public HeroHead GetIndexOfSkinId(int skinId)
    {
        Debugger.LogError(" allHeroHead.Count allHeroHead.Count allHeroHead.Count" + allHeroHead.Count);
        for (int i = 0; i < allHeroHead.Count; i++)
        {
            Debugger.LogError("allHeroHead[i].heroSkinItem.hero_id" + allHeroHead[i].heroSkinItem.hero_id);
            if (allHeroHead[i].heroSkinItem.getSkinItem(skinId) != null)
            {
                return allHeroHead[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Instantiates the head prefab under the scroll view, places it in the grid after lastHasHero,
    /// and records it as the new last head. Placement depends only on the previous head, so
    /// ClearHead must reset lastHasHero before a rebuild.
    /// </summary>
    HeroHead AddHasHeroHead()
    {
        GameObject go = NGUITools.AddChild(headPosition, heroHead);
        Vector3 v = Vector3.zero;
        if (lastHasHero == null)
        {
            v = FIRST_HEAD_POS;
        }
        else
        {
            // A head in the last column (x 210) wraps to the first column of the next row, so the
            // head after (210, 220) goes to (-70, 50). Otherwise the next head moves one column
            // right, e.g. from (-70, 220) to (70, 220).
            float lastColumnX = FIRST_HEAD_POS.x + 2 * xhDistance;
            v = lastHasHero.localPosition.x == lastColumnX ? lastHasHero.localPosition + new Vector3(-2 * xhDistance, yhDistance, 0) : lastHasHero.localPosition + new Vector3(xhDistance, 0, 0);
        }
        go.transform.localPosition = v;
        lastHasHero = go.transform;
        return go.GetComponent<HeroHead>();

    }

    /// <summary>
    /// Shows one hero in the detail area. It routes the get button by hero id; fills hp, skill
    /// icons and descriptions, sprite and name; then chooses which of the select button, in-use
    /// icon, piece progress, get button, composite button and description text are visible.
    /// </summary>
    public void RefreshHeroSkillData(HeroSkinSystem showSkinItem)
    {
        // The get button's handler is reassigned on each call, so it always matches the hero
        // shown. Ids 206 and 209 have their own handlers, and every other hero opens the egg
        // activity panel.
        if (showSkinItem.hero_id == 206)//年兽
        {
            UIEventListener.Get(toGetButton.gameObject).onClick = OnNianShouClick;
        }else if (showSkinItem.hero_id == 209)//双旦
        {
            UIEventListener.Get(toGetButton.gameObject).onClick = OnDoubleDenierClick;
        }
        else
        {
            UIEventListener.Get(toGetButton.gameObject).onClick = OpenEggActivityPanelLogic; 
        }
        SkinItemConfig skinItem = Singleton<HeroSkinManager>.Instance.getSkinItemConfig(showSkinItem.hero_id);
        showSkinData = skinItem;
        hpLabel.text = skinItem.hp.ToString();
        changeSkinEffect.Play();
        if (skillConfigItem != null)
        {
            // Skill slots are filled in id order. Empty ids are skipped without using a slot,
            // while ids missing from skillConfigItem still use one. With "101;;102" and both ids
            // known, 101 fills slot 1 and 102 fills slot 2; if 101 is unknown, 102 still fills
            // slot 2 and slot 1 keeps its old content.
            string[] skillIds = skinItem.skillIds.Split(';');
            if (skillAndHp)
            {
                int i = 0;
                foreach (string skillId in skillIds)
                {
                    if (skillId == string.Empty)
                    {
                        continue;
                    }
                    if (skillConfigItem.ContainsKey(int.Parse(skillId)))
                    {
                        SkillData skill = skillConfigItem[int.Parse(skillId)];
                        Transform skillIcon = skillAndHp.transform.FindChild("skillicon" + (i + 1));
                        UILabel skillDesLabel = skillDes.transform.Find("info" + (i + 1)).GetComponent<UILabel>();
                        UILabel skillDesTitleLabel = skillDesLabel.transform.Find("name").GetComponent<UILabel>();

                        // When the skin has a weapon icon, the first slot shows that icon and the
                        // weapon texts in place of the first skill's.
                        if (i == 0 && skinItem.hasWiQiIcon())
                        {
                            skillIcon.GetComponent<UISprite>().spriteName = skinItem.wuqi_icon;
                            skillDesLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weapon_content_des_" + skinItem.wuqi_icon);
                            skillDesTitleLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("weapon_content_title_" + skinItem.wuqi_icon);
                        }
                        else
                        {
                            skillIcon.GetComponent<UISprite>().spriteName = skill.icon;
                            skillDesLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_des_" + skill.ContentID);
                            skillDesTitleLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_title_" + skill.ContentID);
                        }
                    }

                    i++;
                }
            }
        }
        // The sprite name is built from the skin id, and the sprite size comes from the skin's
        // sprite type through SetSpriteSizeByType.
        heroSkin.spriteName = "char_" + skinItem.skinId;
        SetSpriteSizeByType(skinItem.spriteType, heroSkin);
        
        // The color is reset to white on every call. Only the unowned branch below calls
        // SetSpriteGray, so an owned hero always starts from white.
        Color heroColor = heroSkin.color;
        heroSkin.color = new Color(1, 1, 1);
        showSkinData = skinItem;
        heroName.text = Singleton<LanguageManager>.Instance.getLanguageByTID(string.Format("skin_name_{0}", showSkinItem.hero_id));
        // An owned hero in use shows the in-use icon, an owned hero not in use shows the select
        // button, and an unowned hero shows neither.
        bool isUse = showSkinData.id == Singleton<UserDataManager>.Instance.getSkinId();
        sureButton.gameObject.SetActive(showSkinItem.isHasHero() && !isUse);
        selectedIcon.SetActive(showSkinItem.isHasHero() && isUse);

        // Every optional control is hidden first, so nothing from the previously shown hero
        // remains. Only an unowned origin-6 hero turns any of them back on below.
        toGetButton.gameObject.SetActive(false);
        compositeButton.gameObject.SetActive(false);
        transform.Find("Des").gameObject.SetActive(false);
        piece.SetActive(false);
        if (HeroSkinManager.GetHeroOrigin(skinItem.id) == 6 && !showSkinItem.isHasHero())
        {
            SkinHeroPieceDicItem pGetSkinHeroPieceDicItem = Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItem(skinItem.id);//添加显示碎片
            int pieceID = 0;
            if (pGetSkinHeroPieceDicItem != null)
            {
                pieceID = pGetSkinHeroPieceDicItem.pieceId;
            }

            PropVarDataItem pPropVarData = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(pieceID);//获取碎片
            int num = 0;
            if (pPropVarData != null)
            {
                num = pPropVarData.propNum;
            }
            else
            {
                num = 0;
            }
            // Too few pieces shows the progress label and the get button; enough pieces shows the
            // composite button instead. For example, 3 held of 10 needed shows 3/10, with the
            // count and the requirement in different NGUI color tags.
            if (num < pGetSkinHeroPieceDicItem.pieceNum)//碎片不足
            {
                pieceProgress.text = "[b12c08]" + num + "[04285d]/" + pGetSkinHeroPieceDicItem.pieceNum;
                piece.SetActive(true);
                toGetButton.gameObject.SetActive(true);
            }
            else
            {
                
                compositeButton.gameObject.SetActive(true);

            }
            UIManager.SetSpriteGray(heroSkin);//置灰

            // Ids 201, 206 and 205 lose the get button when their activity checks fail. If pieces
            // are still short, a description text takes its place; with enough pieces, the
            // composite button stays.
            if (skinItem.id == 201 && !Singleton<BoxEggActivityVarSystem>.Instance.IsDoubleEggOpen())
            {
                toGetButton.gameObject.SetActive(false);
                if (num < pGetSkinHeroPieceDicItem.pieceNum)//碎片不足
                {
                    UILabel des = transform.Find("Des").GetComponent<UILabel>();
                    des.text = Singleton<LanguageManager>.Instance.getLanguageByTID("login_activity_obtain_desc");
                    des.gameObject.SetActive(true);
                }
                
            }

            if (Singleton<NianShouDataManager>.Instance.isAbsoluteEnd() && skinItem.id == 206) //年兽
            {
                toGetButton.gameObject.SetActive(false);
                if (num < pGetSkinHeroPieceDicItem.pieceNum)//碎片不足
                {
                    UILabel des = transform.Find("Des").GetComponent<UILabel>();
                    des.text = Singleton<LanguageManager>.Instance.getLanguageByTID("login_activity_obtain_desc_nianshou");
                    des.gameObject.SetActive(true);
                }
            }

            if (skinItem.id == 205)
            {
                AllActivityVarItem crateLuckItem = Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(AllActivityVarSystem.NEW_YEAR);
                if (!crateLuckItem.IsActivityOpen() && !crateLuckItem.IsExchangeIsOpen())
                {
                    toGetButton.gameObject.SetActive(false);
                    if (num < pGetSkinHeroPieceDicItem.pieceNum)//碎片不足
                    {
                        UILabel des = transform.Find("Des").GetComponent<UILabel>();
                        des.text = Singleton<LanguageManager>.Instance.getLanguageByTID("login_activity_obtain_desc_19nyear");
                        des.gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Closes the panel: clears the new flags, pops this UI, refreshes the start screen's currency
    /// display, starts a forced step, raises the egg button refresh event and tries an email sync.
    /// </summary>
    public void ClosePanelLogic()
    {
        ClearNew();
        UIManager.PopUI();
        StartUIShow();
        Singleton<UserDataManager>.Instance.StartForceLogic("FOUI_HERO_CHOICE_FIRST_BACK", 2);
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventActivityEggBtnRefresh, null);//发送刷新保险箱红点的状态通知
        Singleton<UserDataManager>.Instance.TrySyncNewEmail();
    }

    /// <summary>
    /// Calls showGoldAndDiamondUI on the start screen when that UI exists and has a
    /// LoginPanelManager; otherwise does nothing.
    /// </summary>
    void StartUIShow()
    {
        GameObject loginUI = UIManager.GetUI(UIType.UI_Start);
        if (loginUI)
        {
            LoginPanelManager _lpm = loginUI.GetComponent<LoginPanelManager>();
            if (_lpm)
            {
                _lpm.showGoldAndDiamondUI();
            }
        }
    }

    /// <summary>
    /// Asks HeroSkinManager to make showSkinData the selected skin. Only when that call returns
    /// true do the head borders move and the select button give way to the in-use icon.
    /// </summary>
    public void SureButtonClick(GameObject obj)
    {
        if (Singleton<HeroSkinManager>.Instance.setSelectHeroSkin(showSkinData.id,showSkinData.id))
        {
            RefreshHeadBorder();
            sureButton.gameObject.SetActive(false);
            selectedIcon.SetActive(true);
        }
    }

    /// <summary>
    /// Moves the selected border. The previously selected head is unmarked, then lastClickedHead
    /// becomes lastSelectedHead and is marked.
    /// </summary>
    public void RefreshHeadBorder()
    { 
        if (lastSelectedHead != null)
        {
            lastSelectedHead.ChangeToNoSelected();
        }
        lastSelectedHead = lastClickedHead;
        lastSelectedHead.ChangeToSelected();
    }

    /// <summary>
    /// Destroys each head in allHeroHead but leaves the list for InitHead to clear. It also resets
    /// the grid so the next head starts at FIRST_HEAD_POS, and springs the scroll view back toward
    /// its start position at strength 100.
    /// </summary>
    public void ClearHead()
    {
        for (int i = 0; i < allHeroHead.Count; i++)
        {
            Destroy(allHeroHead[i].gameObject);
        }
        FIRST_HEAD_POS = new Vector3(-70, 220, 0);
        lastHasHero = null;
        SpringPanel.Begin(headPosition, new Vector3(-66, 9, 0), 100);
    }
    

   
    /// <summary>
    /// Opens the team-select tips dialog as a purchase prompt. Type 0 uses tip 5, turning on direct
    /// buy and hiding ok, cancel, free-video and confirm. Any other type uses tip 6 and turns on
    /// free-video and buy. Both open the diamond store on button 1, and type 0 then switches that
    /// store to gold coins.
    /// </summary>
    void showBuyBoard(int type)
    {
        UIClass ui = UIManager.CreateUI(UIType.UI_TeamSelectTips);
        TeamTipsSelected tts = ui.obj.GetComponent<TeamTipsSelected>();
        InfocUtils.reportAdsArchive(AdsManager.AD_SENCE.SENCE_STORE_ByStore, 4);
        int tipField = 5;
        UIType uiType = UIType.UI_GlodCoinStore;
        if (type == 0)
        {
            tipField = 5;
            uiType = UIType.UI_DiamondStore;
        }
        else
        {
            tipField = 6;
            uiType = UIType.UI_DiamondStore;
        }
        if (tipField == 2) //去购买
        {
            tts.Button_ok.gameObject.SetActive(false);
            tts.Button_RtBy.gameObject.SetActive(true);
            tts.Button_Cancel.gameObject.SetActive(true);

        }
        if (tipField == 5)
        {
            tts.Button_ok.gameObject.SetActive(false);
            tts.Button_ZJBuy.gameObject.SetActive(true);
            tts.Button_Cancel.gameObject.SetActive(false);
            tts.Button_FreeVido.gameObject.SetActive(false);
            tts.Button_Confirm.gameObject.SetActive(false);
        }
        if (tipField == 6)
        {
            tts.Button_FreeVido.gameObject.SetActive(true);
            tts.Button_RtBy.gameObject.SetActive(true);
            tts.Button_ok.gameObject.SetActive(false);
        }
        if (tts)
        {
            tts.setTips(tipField);
            // Only button 1 acts: it pops the dialog before creating the store.
            tts.setButtonCallback(delegate (int mode, int button)
            {
                if (button == 1)
                {
                        UIManager.PopUI();
                        UIClass ui2 = UIManager.CreateUI(uiType);
                        StorePanelManager spm = (ui2.obj.GetComponent<StorePanelManager>());
                        if (type == 0)
                        {
                            spm.SetStoreType(UIType.UI_GlodCoinStore);
                        }
                }
            });
        }
    }

    /// <summary>
    /// Requests first-charge reward data and, on success, replaces this panel with the first-charge
    /// panel, telling it that this panel is where it came from. A weak network shows a tip and
    /// sends nothing.
    /// </summary>
    void onClickFirstChargeBtn(GameObject obj){
        UmengUtils.m_builder.SendMessageByID(GAEventType.CLICK_HERO_FIRSTPAY_ICON);//统计
        if (!DeviceHelper.isNetworkReady())
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("server_tips_signal_weak"), new Vector3(0, Screen.height / 10f * 2f, 0), false);
            return;
        }
        UIManager.showLoading(true);
        FirstChargeRewardUpLoadData pFirstChargeRewardUpLoadData = new FirstChargeRewardUpLoadData();
        pFirstChargeRewardUpLoadData.userId = Singleton<UserDataManager>.Instance.UserId;
        Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_FirstCharge, pFirstChargeRewardUpLoadData, delegate(NetData netData) 
        {
            // Timing for this request key is reported and then removed before the result is
            // checked, so it is cleaned up on failure too. Loading is hidden on every reply.
            Singleton<ReportServer>.Instance.ReportHttp(ReportHttpTaskType.HttpTaskType_FirstCharge, netData._errorCode, Singleton<NetManager>.Instance.httpRequestTime[netData._key], Singleton<NetManager>.Instance.m_dicHttpUrls[netData._key]);
            Singleton<NetManager>.Instance.RemoveRegisterHttpTime(netData._key);
            UIManager.showLoading(false);
            if (netData._isSuccess)
            {
                FirstChargeRewardRecvContent pFirstChargeRewardRecvContent = JsonMapper.ToObject <FirstChargeRewardRecvContent>(netData._data);
                if (pFirstChargeRewardRecvContent.code == 0)
                {
                    UIManager.PopUI();
                    StartUIShow();
                    UIClass ui = UIManager.CreateUI(UIType.UI_FirstCharge);
                    if(ui != null && ui.obj != null)
                    {
                        UIFirstChargePanel pUIFirstChargePanel = ui.obj.GetComponent<UIFirstChargePanel>();
                        if (pUIFirstChargePanel != null)
                        {
                            pUIFirstChargePanel.setDataToPanel(pFirstChargeRewardRecvContent.data);
                            pUIFirstChargePanel.setFromeUIType(UIType.UI_ChooseHeroPanel);
                        }
                    }
                 
                }
            }
        });
    }

    /// <summary>
    /// Full rebuild of the head grid, in a fixed order. ClearHead destroys the heads still listed
    /// in allHeroHead, GetTagsHero refreshes the hero list, and InitHead then empties allHeroHead
    /// and builds from the new list.
    /// </summary>
    public void RefreshHeadData()
    {
        ClearHead();
        GetTagsHero();
        InitHead();
    }

    /// <summary>
    /// Clears the new flag on every hero and every skin in the manager, which drops them from
    /// sortIndex rank 1 on the next sort, then asks the skin-shop red dot to refresh.
    /// </summary>
    public void ClearNew()
    {
        List<HeroSkinSystem> heroList = Singleton<HeroSkinManager>.Instance.skinSystemList;
        foreach (HeroSkinSystem item in heroList)
        {
            item._new = false;
            foreach (HeroSkinNexusItem skin in item.skinList)
            {
                skin._new = false;
            }
        }
        EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshSkinShopRedDot, null);//发送外形商店通知 让红点刷新
    }

    void CloseSkillDes(GameObject obj)
    {
        skillDes.SetActive(false);
    }


    /// <summary>
    /// Leaves for the skin shop: clears the new flags, pops this panel, and opens the skin panel
    /// with this panel as its origin.
    /// </summary>
    void OnSkinShop(GameObject obj)
    {
        ClearNew();
        UIManager.PopUI();
        UIClass uiClass = UIManager.CreateUI(UIType.UI_ChooseSkinPanel);
        if (uiClass != null)
        {
            ChooseSkinPanelManager pChooseSkinPanelManager = uiClass.obj.GetComponent<ChooseSkinPanelManager>();
            pChooseSkinPanelManager.setNewHeroInfo(null, false);
            pChooseSkinPanelManager.SetFromUI(UIType.UI_ChooseHeroPanel);
        }
    }

    /// <summary>
    /// Requests the data for the panel that id 206's get button opens. With no network a tip is
    /// shown; with a network but an unfinished user sync, the click does nothing.
    /// </summary>
    public void OnNianShouClick(GameObject obj)
    {
        if (DeviceHelper.isNetworkReady())
        {
            UserSynchroizedType type = Singleton<UserDataManager>.Instance.getUserSynchroizedType();
            if (type == UserSynchroizedType.SynchronizedFinish)
            {
                GzTK.TKEvent("TKE_NIAN_SHOU_ICON_CLICK");
                UIManager.showLoading(true);
                JsonObject jsonObj = new JsonObject();
                Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Nian_Shou_Data, jsonObj, string.Empty, OpenNianShouPanel);
            }
        }
        else
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
        }
    }

    /// <summary>
    /// Hides loading, then on code 0 replaces this panel with UI_NianShouPanel and passes it the
    /// data; any other code shows the no-network tip. A null reply or body only hides loading.
    /// </summary>
    public void OpenNianShouPanel(NetData netData)
    {
        UIManager.showLoading(false);
        if (netData != null && netData._data != null)
        {

            SyncNianShouDataBase responseData = JsonMapper.ToObject<SyncNianShouDataBase>(netData._data);//获取年兽数据
            if (responseData.code == 0)
            {
                UIManager.PopUI();
                UIClass uiClass = UIManager.CreateUI(UIType.UI_NianShouPanel);
                NianShouActivityPanel naPanel = uiClass.obj.GetComponent<NianShouActivityPanel>();
                naPanel.SetData(responseData.data);
            }
            else
            {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_network_connection"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
            }


        }

    }

    /// <summary>
    /// With no data cached in BufferManager.doubleEgg, the data is fetched and the reply goes to
    /// BufferManager.OpenDoubleDenierLogic, not to this class's method of the same name. With
    /// cached data, the panel opens at once for the first activity from GetActivityVarItems.
    /// </summary>
    public void OnDoubleDenierClick(GameObject obj)
    {
        if (BufferManager.doubleEgg == null)
        {
            GzTK.TKEvent(GzTK.TKE_1220_MAINPENAL_ACTIVITY_CLICK);
            UIManager.showLoading(true);
            JsonObject jsonObj = new JsonObject();
            jsonObj.encode("user", Singleton<UserDataManager>.Instance.UserId);//获取活动数据
            BufferManager.popUI = true;
            Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_Get_Activity_data, jsonObj, string.Empty, BufferManager.OpenDoubleDenierLogic);
        }
        else
        {
            ActivityConstant.CurChooseActivityId = Singleton<UserDataManager>.Instance.GetActivityVarItems()[0].ActivityId;
            UIManager.PopUI();
            UIManager.CreateUI(UIType.UI_DoubleDenierPanel);
        }
  
    }

    /// <summary>
    /// Copies each returned activity's score into its AllActivityVarSystem item, then pops this
    /// panel and opens UI_DoubleDenierPanel with the first activity item chosen. Nothing opens when
    /// the body or its data is null.
    /// </summary>
    public void OpenDoubleDenierLogic(NetData netData)
    {
        UIManager.showLoading(false);
        if (netData != null && netData._data != null)
        {
            NewSyncActivityDataBase responseData = JsonMapper.ToObject<NewSyncActivityDataBase>(netData._data);//获取活动数据
            if (responseData.data != null)
            {
                if (responseData.data.activityList != null)
                {
                    for (int i = 0; i < responseData.data.activityList.Length; i++)
                    {
                        Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(responseData.data.activityList[i].activityId).score = responseData.data.activityList[i].score;//保险箱成就分数

                    }
                }

                ActivityConstant.CurChooseActivityId = Singleton<UserDataManager>.Instance.GetActivityVarItems()[0].ActivityId;
                UIManager.PopUI();
                UIManager.CreateUI(UIType.UI_DoubleDenierPanel);
            }
           
        }
    }

    /// <summary>
    /// Selects every built head whose heroData id equals skinId; heads not yet built are skipped.
    /// </summary>
    public void clickHeroById(int skinId)
    {
        foreach (HeroHead item in allHeroHead)
        {
            if (item.heroData.id == skinId)
            {
                item.BeSelected(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Applies width r[0] and height r[1] from the size pair the manager returns for the sprite
    /// type.
    /// </summary>
    public void SetSpriteSizeByType(int spriteType, UISprite sprite)
    {
        int[] r = Singleton<HeroSkinManager>.Instance.GetSpriteWDByHero(spriteType);
        sprite.width = r[0];
        sprite.height = r[1];
    }

    /// <summary>
    /// Rank used by GetTagsHero's sort, lowest first. The hero with the user's current skin ranks 0
    /// and a hero flagged new ranks 1. Others rank 2 to 7 by the skin's buy value in the order 6,
    /// 9, 3, 7, 8, 4, and 8 for any other value. For example, buy 3 gives 4 and buy 5 gives 8.
    /// </summary>
    public int sortIndex(HeroSkinSystem heroSkin)
    {
        int buy = -1;
        SkinItemConfig skinItem = Singleton<HeroSkinManager>.Instance.getSkinItemConfig(heroSkin.hero_id);
        if (Singleton<UserDataManager>.Instance.getSkinId() == skinItem.id)//0自己
        {
            return 0;
        }
        else if (heroSkin._new)//new
        {
            return 1;
        }
        else
        {
            switch (skinItem.buy)
            {
                case 6:
                    buy = 2;
                    break;
                case 9:
                    buy = 3;
                    break;
                case 3:
                    buy = 4;
                    break;
                case 7:
                    buy = 5;
                    break;
                case 8:
                    buy = 6;
                    break;
                case 4:
                    buy = 7;
                    break;
                default:
                    buy = 8;
                    break;
            }
            return buy;
        }
    }


    /// <summary>
    /// 取得宝箱
    /// </summary>
    /// <param name="obj"></param>
    public void OpenEggActivityPanelLogic(GameObject obj)
    {
        // Opens the egg activity panel only when boxIsActive is 1; otherwise shows the expired tip
        // and keeps this panel open.
        if (Singleton<BoxEggActivityVarSystem>.Instance.boxIsActive != 1)
        {
            Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("board_expired_tips"), new Vector3(0, GameConfigs.height / 10 * 2, 0), false);
        }
        else
        {
            UIManager.PopUI();
            StartUIShow();
            UIManager.CreateUI(UIType.UI_ActivityEggPanel);
        }

    }

    /// <summary>
    /// Shows the chosen pet from Lua data. An empty model name shows the placeholder sprite and
    /// hides the pet model, skill, collider and power bar. Otherwise it builds the power UI,
    /// replaces the model, and fills in the pet skill icon and description.
    /// </summary>
    public void SetChoosePet()
    {
        string petModelName = LuaFramework.Util.CallMethod("PetDataDicSystem", "GetChoosePetModelName", new object[0])[0].ToString();
        if (petModelName == string.Empty)
        {
            transform.Find("petSetting/petSp").gameObject.SetActive(true);
            transform.Find("petSetting/petGo").gameObject.SetActive(false);
            petSkill.gameObject.SetActive(false);
            petModelCollider.SetActive(false);
            transform.Find("petSetting/petPowerProgressGo").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("petSetting/petPowerProgressGo").gameObject.SetActive(true);
            InitPetPowerUI();
            // The old model is destroyed first, so repeated calls, such as through
            // popUIOfShowThis, never leave two models under petGo.
            destroyPetModel();
            transform.Find("petSetting/petSp").gameObject.SetActive(false);
            transform.Find("petSetting/petGo").gameObject.SetActive(true);
            GameObject go =  Resources.Load<GameObject>("player/pet/"+ petModelName);
            GameObject petGo = NGUITools.AddChild(transform.Find("petSetting/petGo").gameObject, go);
            petGo.gameObject.layer = LayerMask.NameToLayer("UI");
            NGUITools.SetChildLayer(petGo.transform, 5);
            // destroyPetModel looks the model up by this name, so renaming it would leave old
            // models behind.
            petGo.name = "model";
            int petSkillId = UnityLuaTools.getIntValueOfLua("PetDataDicSystem" , "GetCurChoosePetSkillId");
            // The skill table is looked up with the Lua skill id minus 10000; for example, 10023
            // becomes 23.
            SkillData skillData = LoadSkill.GetCurSkillConfig(petSkillId-10000);
            Debug.LogError("skillData.icon==" + skillData.icon);
            petSkill.spriteName = skillData.icon;
            petSkill.gameObject.SetActive(true);
            petSkillDes.gameObject.SetActive(false);
            UILabel skillDesLabel = petSkillDes.transform.Find("info1").GetComponent<UILabel>();
            UILabel skillDesTitleLabel = skillDesLabel.transform.Find("name").GetComponent<UILabel>();
            skillDesLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_des_" + skillData.ContentID);
            skillDesTitleLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("skill_content_title_" + skillData.ContentID);
            petModelCollider.SetActive(true);
        }
    }

    /// <summary>
    /// Wires the tips and feed buttons, then refreshes the bar. Handlers are assigned with = rather
    /// than +=, so calling this again on each SetChoosePet replaces them instead of stacking
    /// duplicates.
    /// </summary>
    public void InitPetPowerUI()
    {
        GameObject petPowerProgressGo = transform.Find("petSetting/petPowerProgressGo").gameObject;
        GameObject tipsBtn = transform.Find("petSetting/petPowerProgressGo/tipsBtn").gameObject;
        UIEventListener.Get(tipsBtn).onClick = OpenPowerTipsPanel;
        GameObject tipspanel = transform.Find("petSetting/petPowerProgressGo/tipsPanel").gameObject;
        UIEventListener.Get(tipspanel).onClick = ClosePowerTipsPanel;
        GameObject giveFoodBtn = transform.Find("petSetting/petPowerProgressGo/giveFoodBtn").gameObject;
        UIEventListener.Get(giveFoodBtn).onClick = GivePetFoodLogic;
        // The button has both handlers: onClick feeds one food after a tap, and onPress drives the
        // hold-to-feed count.
        UIEventListener.Get(giveFoodBtn).onPress = delegate (GameObject go, bool state) { GiveFoodLogicAll(state); };
        RefreshPetPower();
    }

    /// <summary>
    /// Foods counted during the current hold. The count is reset on press, advanced by Update, and
    /// clamped and sent on release; GivePetFoodLogic reads it to skip the click that follows a sent
    /// hold.
    /// </summary>
    private int allEatNum = 0;
    /// <summary>
    /// Seconds since Update's last feed tick.
    /// </summary>
    private float timeAdd = 0.0f;
    /// <summary>
    /// Handles press and release of the feed button. On press, the count is reset and the hold
    /// starts only when food is in stock. On release, the hold stops and, after the full-power and
    /// no-food checks, the clamped count goes out in one request.
    /// </summary>
    public void GiveFoodLogicAll (bool isDown)
    {
         if(isDown)
        {
            allEatNum = 0;
            if (Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(700) <= 0)
            {
                isPetBtnDown = false;
            }
            else
            {
                isPetBtnDown = true;
            }
        }
        else
        {
            // The hold stops and the tick timer is cleared before any check, so an early return
            // still leaves no hold running.
            GzTK.TKEvent("PET_CLICK_FOOD_NUM");
            isPetBtnDown = false;
            downAllTime = 0.0f;
            timeAdd = 0;
            Debugger.Log("一共增加了==================================="+allEatNum);
            int curChoosePetId = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetCurChoosePetId", new object[0])[0].ToString());
            if (curChoosePetId != 0)
            {
                int petCurPower = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetPetPowerData", new object[] { curChoosePetId })[0].ToString());
                int petMaxPower = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetPetPowerData", new object[] { curChoosePetId })[1].ToString());
                if (petCurPower >= petMaxPower)
                {
                    Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("power_full"), new Vector3(0, Screen.height / 10 * 2, 0), false);
                    return;
                }

                if (Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(700) <= 0)
                {
                    Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_food_to_eat"), new Vector3(0, Screen.height / 10 * 2, 0), false);
                    return;
                }
                // Clamp example: power 10 of 20 gives room 5; a hold of 8 ticks becomes 5, and
                // with only 3 foods in stock it becomes 3.
                int petCanEatNum = (petMaxPower - petCurPower) / 2;
                if (allEatNum > petCanEatNum)
                {
                    allEatNum = petCanEatNum;
                    if (allEatNum > Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(700))
                    {
                        allEatNum = Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(700);
                    }
                }
                // A hold of 0 or 1 foods sends nothing here; the click event that follows feeds
                // one through GivePetFoodLogic.
                if (allEatNum <= 1)
                    return;
                UIManager.showLoading(true);
                JsonObject jsonObj = new JsonObject();
                jsonObj.encode("foodId", 700);
                jsonObj.encode("num", allEatNum);
                jsonObj.encode("petId", curChoosePetId);
                Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_GivePet_Food, jsonObj, string.Empty, GivePetFoodLogicCallBack);
            }
        }
    }

    //刷新宠物养成面板
    public void RefreshPetPower()
    {
        // Reads the pet's power and maximum from Lua and resets the bar, the food count label and
        // the progress label to match. It also reseeds curPowerNum and curPetMaxPower, so any
        // run-ahead from a hold is discarded. Does nothing when no pet is chosen.
        int curChoosePetId = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetCurChoosePetId", new object[0])[0].ToString());
        if (curChoosePetId != 0)
        {
            int petCurPower = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetPetPowerData", new object[] { curChoosePetId })[0].ToString());
            int petMaxPower = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetPetPowerData", new object[] { curChoosePetId })[1].ToString());
            UISprite progressSpr = pBar.gameObject.transform.Find("Sprite").GetComponent<UISprite>();
            pBar.value = (float)petCurPower / (float)petMaxPower;
            UILabel foodLabel = transform.Find("petSetting/petPowerProgressGo/giveFoodBtn/Label").GetComponent<UILabel>();
            foodLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("food_num") + Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(700);
            UILabel progressLb = transform.Find("petSetting/petPowerProgressGo/petPowerBg/progressLb").GetComponent<UILabel>();
            progressLb.text = petCurPower + "/" + petMaxPower;
            curPowerNum = petCurPower;
            curPetMaxPower = petMaxPower;
            // A power of 6 or less gives the bar fill a red color; anything higher gives it green.
            if (petCurPower <= 6)
            {
                progressSpr.color = new Color(255, 0, 0);
            }
            else
            {
                progressSpr.color = new Color(0, 255, 0);
            }
        }
    }

    /// <summary>
    /// Single-tap feeding: after the full-power and no-food checks, sends one food for the current
    /// pet.
    /// </summary>
    public void GivePetFoodLogic(GameObject go)
    {
        // The click that follows a hold's release would feed one more: the release has sent them.
        if (allEatNum > 1)
            return;
        int curChoosePetId = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetCurChoosePetId", new object[0])[0].ToString());
        if (curChoosePetId != 0)
        {
            int petCurPower = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetPetPowerData", new object[] { curChoosePetId })[0].ToString());
            int petMaxPower = int.Parse(LuaFramework.Util.CallMethod("PetDataDicSystem", "GetPetPowerData", new object[] { curChoosePetId })[1].ToString());
            if (petCurPower >= petMaxPower)
            {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("power_full"), new Vector3(0, Screen.height / 10 * 2, 0), false);
                return;
            }

            if (Singleton<PropVarDataManger>.Instance.GetPropVarCountOfPropId(700) <= 0)
            {
                Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("no_food_to_eat"), new Vector3(0, Screen.height / 10 * 2, 0), false);
                return;
            }
            UIManager.showLoading(true);
            JsonObject jsonObj = new JsonObject();
            jsonObj.encode("foodId", 700);
            jsonObj.encode("num", 1);
            jsonObj.encode("petId", curChoosePetId);
            Singleton<NetManager>.Instance.call(NetConfig.HttpTaskType.HttpTaskType_GivePet_Food, jsonObj, string.Empty, GivePetFoodLogicCallBack);
        }
    }

    /// <summary>
    /// Hides loading and, on code 0, shows the success tip, applies the prop change and final
    /// values, and passes the new pet power to Lua. RefreshPetPower runs on any code, so a bar that
    /// Update advanced is reset to the stored power even when feeding fails.
    /// </summary>
    public void GivePetFoodLogicCallBack(NetData _netData)
    {
        UIManager.showLoading(false);
        GivePetFoodContent pGivePetFoodContent = JsonMapper.ToObject<GivePetFoodContent>(_netData._data);
        if (pGivePetFoodContent.code == 0)
        {
             Singleton<TipsManager>.Instance.showTipOnce(Singleton<LanguageManager>.Instance.getLanguageByTID("give_food_success"), new Vector3(0, Screen.height / 10 * 2, 0), false);
             string changeValue = pGivePetFoodContent.data.changeValue;
             string finalValue = pGivePetFoodContent.data.finalValue;
             Singleton<PropVarDataManger>.Instance.HandleReceiveReward(changeValue, finalValue);
             LuaFramework.Util.CallMethod("PetDataDicSystem", "SetCurPetPower", new object[] { pGivePetFoodContent.data.petList.petId, pGivePetFoodContent.data.petList.petPower });
			 GzTK.TKEvent("PET_FOOD_SUCESS_NUM");
        }
        RefreshPetPower();
    }

    public void ClosePowerTipsPanel(GameObject go)
    {
        transform.Find("petSetting/petPowerProgressGo/tipsPanel").gameObject.SetActive(false);
    }

    /// <summary>
    /// The tips panel is opened by the tips button and closed by tapping the panel itself; its
    /// description text is set on each open.
    /// </summary>
    public void OpenPowerTipsPanel(GameObject go)
    {
        transform.Find("petSetting/petPowerProgressGo/tipsPanel").gameObject.SetActive(true);
        transform.Find("petSetting/petPowerProgressGo/tipsPanel/back/desc").GetComponent<UILabel>().text = Singleton<LanguageManager>.Instance.getLanguageByTID("pet_power_down");
    }

    /// <summary>
    /// Destroys the child named model under petGo, if there is one; does nothing when none exists.
    /// </summary>
    public void destroyPetModel()
    {
        Transform modelGo = transform.Find("petSetting/petGo").Find("model");
        if (modelGo != null)
        {
            Destroy(modelGo.gameObject);
        }
        
    }

    /// <summary>
    /// Rebuilds the pet section through SetChoosePet.
    /// </summary>
    public void popUIOfShowThis()
    {
        SetChoosePet();
    }

    /// <summary>
    /// Only logs a message when the pet model collider is tapped.
    /// </summary>
    public void petModelLogic(GameObject go)
    {
        Debug.LogError("点击小跟班");
    }
}
