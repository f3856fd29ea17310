/*
 * Gives each browse object definition its own integer Id from one shared counter and keeps a set
 * of definitions keyed by that Id. A HashSet<int> of Ids decides membership for every ISet
 * operation, and a Dictionary from Id to definition supplies the objects for enumeration, copying
 * and descriptions. Mutating set operations run on the Id set first and then call InternalSync to
 * bring the dictionary in line with it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace PriraTor.Connectors.Sdk.UI.Shared.Common
{
  public class BrowseObjectDefinition
  {
    /// <summary>
    /// Interlocked.Increment gives each constructed instance a distinct Id even across threads,
    /// starting at 1.
    /// </summary>
    private static int globalID;

    public BrowseObjectDefinition(string description)
    {
      Id = Interlocked.Increment(ref globalID);
      Description = description;
    }

    public int Id { get; private set; }

    public string Description { get; private set; }

  }

  public class BrowseObjectDefinitions : ISet<BrowseObjectDefinition>
  {

    /// <summary>
    /// Id to object lookup; Add, Remove, Clear and InternalSync keep its keys equal to the Ids in
    /// _internalSet.
    /// </summary>
    private Dictionary<int, BrowseObjectDefinition> _internalDict;
    /// <summary>
    /// The membership of record: every query and set operation works on these Ids.
    /// </summary>
    private HashSet<int> _internalSet;

    public BrowseObjectDefinitions(params BrowseObjectDefinition[] args)
    {
      _internalDict = new Dictionary<int, BrowseObjectDefinition>();
      _internalSet = new HashSet<int>();

      foreach (BrowseObjectDefinition x in args)
      {
        Add(x);
      }
    }

    /// <summary>
    /// Runs after a set operation has changed _internalSet. Ids still in the dictionary but gone
    /// from the set are removed, and Ids newly in the set get their objects from other, the only
    /// source for new members. Example: dictionary {1,2}, then UnionWith definitions {2,3} makes
    /// the set {1,2,3}, so removeList is empty and addList is {3}, whose object comes from other.
    /// </summary>
    private void InternalSync(IEnumerable<BrowseObjectDefinition> other)
    {
      var previousIds = new HashSet<int>(_internalDict.Keys);
      var removeList = new HashSet<int>(previousIds);
      removeList.ExceptWith(_internalSet);

      var otherSet = new HashSet<int>(other.Select(x => x.Id));
      // ToDictionary throws ArgumentException if other yields the same definition twice.
      var otherDictionary = other.ToDictionary(x => x.Id, y => y);

      var addList = new HashSet<int>(_internalSet);
      addList.ExceptWith(previousIds);
      addList.IntersectWith(otherSet);

      foreach (var removeId in removeList)
      {
        _internalDict.Remove(removeId);
      }

      foreach (var addId in addList)
      {
        _internalDict.Add(addId, otherDictionary[addId]);
      }
    }

    public int Count => _internalSet.Count;

    public bool IsReadOnly => ((ICollection<int>)_internalSet).IsReadOnly;

    /// <summary>
    /// Only a new Id is stored; adding a definition already present leaves both collections
    /// unchanged and returns false.
    /// </summary>
    public bool Add(BrowseObjectDefinition item)
    {
      if (_internalSet.Add(item.Id))
      {
        _internalDict[item.Id] = item;
        return true;
      }

      return false;
    }

    public void Clear()
    {
      _internalDict.Clear();
      _internalSet.Clear();
    }

    public bool Contains(BrowseObjectDefinition item)
    {
      return _internalSet.Contains(item.Id);
    }

    /// <summary>
    /// Copies in ascending Id order, which is creation order, whereas enumeration follows the
    /// dictionary.
    /// </summary>
    public void CopyTo(BrowseObjectDefinition[] array, int arrayIndex)
    {
      _internalDict
        .OrderBy(x => x.Key)
        .Select(x => x.Value).ToArray().CopyTo(array, arrayIndex);
    }

    public void ExceptWith(IEnumerable<BrowseObjectDefinition> other)
    {
      _internalSet.ExceptWith(other.Select(x => x.Id));
      InternalSync(other);
    }

    public IEnumerator<BrowseObjectDefinition> GetEnumerator()
    {
      return _internalDict.Values.GetEnumerator();
    }

    public void IntersectWith(IEnumerable<BrowseObjectDefinition> other)
    {
      _internalSet.IntersectWith(other.Select(x => x.Id));
      InternalSync(other);
    }

    public bool IsProperSubsetOf(IEnumerable<BrowseObjectDefinition> other)
    {
      return _internalSet.IsProperSubsetOf(other.Select(x => x.Id));
    }

    public bool IsProperSupersetOf(IEnumerable<BrowseObjectDefinition> other)
    {
      return _internalSet.IsProperSupersetOf(other.Select(x => x.Id));
    }

    public bool IsSubsetOf(IEnumerable<BrowseObjectDefinition> other)
    {
      return _internalSet.IsSubsetOf(other.Select(x => x.Id));
    }

    public bool IsSupersetOf(IEnumerable<BrowseObjectDefinition> other)
    {
      return _internalSet.IsSupersetOf(other.Select(x => x.Id));
    }

    public bool Overlaps(IEnumerable<BrowseObjectDefinition> other)
    {
      return _internalSet.Overlaps(other.Select(x => x.Id));
    }

    /// <summary>
    /// The &amp;&amp; skips the dictionary when the Id was not in the set.
    /// </summary>
    public bool Remove(BrowseObjectDefinition item)
    {
      return _internalSet.Remove(item.Id) && _internalDict.Remove(item.Id);
    }

    public bool SetEquals(IEnumerable<BrowseObjectDefinition> other)
    {
      return _internalSet.SetEquals(other.Select(x => x.Id));
    }

    public void SymmetricExceptWith(IEnumerable<BrowseObjectDefinition> other)
    {
      _internalSet.SymmetricExceptWith(other.Select(x => x.Id));
      InternalSync(other);
    }

    public void UnionWith(IEnumerable<BrowseObjectDefinition> other)
    {
      _internalSet.UnionWith(other.Select(x => x.Id));
      InternalSync(other);
    }

    void ICollection<BrowseObjectDefinition>.Add(BrowseObjectDefinition item)
    {
      Add(item);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return _internalDict.Values.GetEnumerator();
    }

    /// <summary>
    /// Joins the descriptions in dictionary order with "or" before the last: "A", "B", "C" gives
    /// "A, B or C"; one item gives its own description and an empty set gives null.
    /// </summary>
    public string GetCollectiveDescription()
    {
      var items = _internalDict.Values.Select(x => x.Description).ToList();

      if (items.Count >= 2)
      {
        var firstItems = string.Join(", ", items.Take(items.Count - 1));
        var lastItem = items.Last();

        return $"{firstItems} or {lastItem}";
      }
      else
      {
        return items.FirstOrDefault();
      }
    }
  }
}
