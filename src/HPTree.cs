using System.Collections.Generic;

/// <summary>
/// 标准tree对象
/// </summary>
/// <typeparam name="T"></typeparam>
public class HPTree<T>
{
    /// <summary>
    /// 默认父级为空 说明为顶层
    /// </summary>
    HPTree<T> parent;

    /// <summary>
    /// Null only for a root or for a node not yet added under another.
    /// </summary>
    public HPTree<T> Parent
    {
        get
        {
            return parent;
        }
    }

    /// <summary>
    /// 储存数据对象
    /// </summary>
    public T Data
    {
        get; set;
    }

    /// <summary>
    /// 储存节点列表 使用循环方式添加节点
    /// </summary>
    List<HPTree<T>> nodes;

    public List<HPTree<T>> Nodes
    {
        get
        {
            return nodes;
        }
    }

    /// <summary>
    /// 树层
    /// </summary>
    public int floor
    {
        get; set;
    }

    /// <summary>
    /// Leaves Data at default(T) and floor at 0.
    /// </summary>
    public HPTree()
    {
        nodes = new List<HPTree<T>>();
    }

    public HPTree(T data)
    {
        this.Data = data;
        this.floor = 0;
        nodes = new List<HPTree<T>>();
    }

    /// <summary>
    /// 添加节点
    /// 如果列表中找到相信对象 那么不添加
    /// </summary>
    /// <param name="node"></param>
    public void AddNode(HPTree<T> node)
    {
        // Contains compares by reference, since HPTree does not override Equals.
        if (!nodes.Contains(node))
        {
            //可以发现添加节点的时候自动添加了父级
            node.parent = this;
            // floor is set only here; children already under node keep their old floor.
            node.floor = this.floor + 1;
            // A node still listed under another parent stays in that list too.
            nodes.Add(node);
        }
    }


    /// <summary>
    /// 添加节点
    /// 如果列表中找到相信对象 那么不添加
    /// </summary>
    /// <param name="node"></param>
    public void AddNode(List<HPTree<T>> nodes)
    {
        foreach (var node in nodes)
        {
            if (!this.nodes.Contains(node))
            {
                //可以发现添加节点的时候自动添加了父级
                node.parent = this;
                node.floor = this.floor + 1;
                this.nodes.Add(node);
            }
        }
    }

    /// <summary>
    /// 删除节点
    /// </summary>
    /// <param name="node"></param>
    public void Remove(HPTree<T> node)
    {
        if (nodes.Contains(node))
        {
            nodes.Remove(node);
            if (node.parent == this)
            {
                node.parent = null;
            }
        }
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void RemoveAll()
    {
        nodes.Clear();
    }
}
