/*
 * Base state for a finite state machine. RegisterState stores the owning entity, and subclasses
 * override Enter, Execute and Exit. They must also override StateID, because the base getter
 * throws.
 */
using System;

/// <summary>
/// 有限状态机的基类
/// 应该封装所有有限状态机的接口
/// </summary>
public class FSMState<T, U> //T是拥有这个状态机的实体
{
    protected T entity;

    public void RegisterState(T entity)
    {
        this.entity = entity;
    }

    public virtual U StateID
    {
        get
        {
            throw new ArgumentException("State ID not spicified in child class");
        }
    }

    public virtual void Enter()
    {
    }

    public virtual void Execute()
    {
    }

    public virtual void Exit()
    {
    }
}
