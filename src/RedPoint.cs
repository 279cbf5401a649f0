/*
 * Controls a red-dot sprite that lights up when any of the check types chosen in its bit mask
 * reports true for its current parameter. It subscribes to the red-dot manager's state-changed
 * event in Awake and unsubscribes in OnDestroy. It rechecks every selected type in OnEnable and
 * whenever the parameter changes. The parameter can be set by hand or read from a hero or pet
 * component on another transform; some of those sources also push later changes of the viewed hero
 * or pet. A private mask keeps track of which selected types are currently true, so that a
 * single-type event can update the dot without checking the others again.
 */
using UnityEngine;


/* 
 * 优化注意，由于考虑到红点显示放在最外围
 * 所以使用的时候要根据情况选择，如果是直接传入的TypeMask，那么只能修改TypeMask
 * 
 * 
 * */

[RequireComponent(typeof(UISprite))]
public class RedPoint : MonoBehaviour
{
    /// <summary>
    /// A bit mask of the check types this dot listens to; types outside it are ignored both in full
    /// checks and in events.
    /// </summary>
    public int _CheckTypeMask;

    //--- 参数有时候会需要，为0就不考虑
    public int _nParam;

    //--- 自动设置Param值
    public RedPointParamAutoValueType _paramAutoFill;
    public Transform _trAutoValueGetFrom;

    /// <summary>
    /// This mask holds one bit for each selected type whose last check was true, and the dot is lit
    /// exactly when it is non-zero after an event.
    /// </summary>
    private int _nInlineCheckTypeMask;
    private UISprite _spriteRedPoint;

	private void Awake()
	{
        _spriteRedPoint = GetComponent<UISprite>();
        // The dot starts hidden and stays hidden until a check finds something true.
        _spriteRedPoint.enabled = false;
        _nInlineCheckTypeMask = 0;

        RedPointCheckManager.Instance._event._eventRedPointStateChanged += _event__eventRedPointStateChanged;
	}

    private void OnEnable()
    {
        // Awake runs before OnEnable, which runs before Start, so this first check uses the
        // serialized parameter, and Start then fills in the automatic value and checks again.
        redPointCheckParam();
    }

    private void Start()
    {
        InitAutoValue();
    }

    private void InitAutoValue()
    {
        switch (_paramAutoFill)
        {
            case RedPointParamAutoValueType.None:
                {
                }
                break;

            // The hero-id and pet-list sources are read only once here; the hero-detail and
            // pet-grade sources also subscribe so that the dot follows whichever hero or pet is
            // being shown.
            case RedPointParamAutoValueType.SingleHero_HeroId:
                {
                    if (_trAutoValueGetFrom != null)
                    {
                        SingleHero singleHero = _trAutoValueGetFrom.GetComponent<SingleHero>();
                        if (singleHero != null)
                        {
                            SetParam(singleHero.heroID);
                        }
                    }
                }
                break;
            case RedPointParamAutoValueType.HeroDetail_HeroId:
                {
                    if (_trAutoValueGetFrom != null)
                    {
                        CharacterDetailFrame detailFrame = _trAutoValueGetFrom.GetComponent<CharacterDetailFrame>();
                        if (detailFrame != null)
                        {
                            SetParam(detailFrame.HeroID);

                            // This subscription is removed again in UnInitAutoValue when the dot
                            // is destroyed.
                            detailFrame._event._eventOnChangeViewHero += _event__eventOnChangeViewHero;
                        }
                    }
                }
                break;

            case RedPointParamAutoValueType.PetListItem_PetId:
                {
                    if (_trAutoValueGetFrom != null)
                    {
                        Elem_PetListItem petItem = _trAutoValueGetFrom.GetComponent<Elem_PetListItem>();
                        if (petItem != null)
                        {
                            SetParam(petItem.PetId);
                        }
                    }
                }
                break;

            case RedPointParamAutoValueType.PetGrade_PetId:
                {
                    if (_trAutoValueGetFrom != null)
                    {
                        FramePetGrade petGrade = _trAutoValueGetFrom.GetComponent<FramePetGrade>();
                        if (petGrade != null)
                        {
                            SetParam(petGrade.GetCurShowPetId());

                            petGrade._event._eventOnChangeViewPet += _event__eventOnChangeViewPet;
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// This undoes only the subscriptions made by InitAutoValue; the one-time sources have nothing
    /// to remove.
    /// </summary>
    private void UnInitAutoValue()
    {
        switch (_paramAutoFill)
        {
            case RedPointParamAutoValueType.None:
                {
                }
                break;

            case RedPointParamAutoValueType.SingleHero_HeroId:
                {
                    
                }
                break;

            case RedPointParamAutoValueType.HeroDetail_HeroId:
                {
                    if (_trAutoValueGetFrom != null)
                    {
                        CharacterDetailFrame detailFrame = _trAutoValueGetFrom.GetComponent<CharacterDetailFrame>();
                        if (detailFrame != null)
                        {
                            detailFrame._event._eventOnChangeViewHero -= _event__eventOnChangeViewHero;
                        }
                    }
                }
                break;

            case RedPointParamAutoValueType.PetGrade_PetId:
                {
                    if (_trAutoValueGetFrom != null)
                    {
                        FramePetGrade petGrade = _trAutoValueGetFrom.GetComponent<FramePetGrade>();
                        if (petGrade != null)
                        {
                            petGrade._event._eventOnChangeViewPet -= _event__eventOnChangeViewPet;
                        }
                    }
                }
                break;
        }
    }

    private void OnDestroy()
    {
        // Removing the handler keeps the long-lived manager from calling back into a destroyed
        // dot.
        RedPointCheckManager.Instance._event._eventRedPointStateChanged -= _event__eventRedPointStateChanged;
        UnInitAutoValue();
    }
    
    public void SetParam(int nParam)
    {
        _nParam = nParam;

        redPointCheckParam();
    }

    /// <summary>
    /// Walks every RedPointCheckType value, checks only those in the mask, ORs their results into
    /// the visibility, and records each result in the private mask. For example, if the mask
    /// selects A and B and only A is true, the dot shows and only A's bit is set.
    /// </summary>
    private void redPointCheckParam()
    {
        bool bState = false;
        ToolsUseful.TravelProcessEnum<RedPointCheckType>((eType) =>
        {
            if (ToolsUseful.BitContain(_CheckTypeMask, (int)eType))
            {
                BaseRedPointCheckLogic checkLogic = RedPointCheckManager.Instance.GetCheckLogic(eType);
                // A selected type with no check logic counts neither way and keeps its old bit in
                // the private mask.
                if (checkLogic != null)
                {
                    bool bStateTmp = checkLogic.CheckParam(_nParam);
                    bState |= bStateTmp;

                    if (bStateTmp)
                    {
                        _nInlineCheckTypeMask = ToolsUseful.BitAdd(_nInlineCheckTypeMask, (int)eType);
                    }
                    else
                    {
                        _nInlineCheckTypeMask = ToolsUseful.BitRemove(_nInlineCheckTypeMask, (int)eType);
                    }
                }
            }
        });
        _spriteRedPoint.enabled = bState;
    }

    // 红点红状态改变事件
    private void _event__eventRedPointStateChanged(RedPointCheckType eType, bool bState, object objParam = null)
    {
        if (ToolsUseful.BitContain(_CheckTypeMask, (int)eType) )
        {
            // Unlike the full check, this call does not test the returned logic for null.
            bool bStateTmp = RedPointCheckManager.Instance.GetCheckLogic(eType).CheckParam(_nParam);
            if (bStateTmp)
            {
                _nInlineCheckTypeMask = ToolsUseful.BitAdd(_nInlineCheckTypeMask, (int)eType);
            }
            else
            {
                _nInlineCheckTypeMask = ToolsUseful.BitRemove(_nInlineCheckTypeMask, (int)eType);
            }

            if (_nInlineCheckTypeMask == 0)
            {
                _spriteRedPoint.enabled = false;
            }
            else
            {
                _spriteRedPoint.enabled = true;
            }
        }
    }

    private void _event__eventOnChangeViewHero(int nHeroId)
    {
        // The handler rereads the hero id from the frame itself rather than using the id it was
        // passed.
        CharacterDetailFrame detailFrame = _trAutoValueGetFrom.GetComponent<CharacterDetailFrame>();
        SetParam(detailFrame.HeroID);
    }

    private void _event__eventOnChangeViewPet(int nPetId)
    {
        FramePetGrade petGrade = _trAutoValueGetFrom.GetComponent<FramePetGrade>();
        SetParam(petGrade.GetCurShowPetId());
    }
}
