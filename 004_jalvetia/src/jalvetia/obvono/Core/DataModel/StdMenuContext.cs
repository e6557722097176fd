/*
 * Holds a data model, parameters keyed by uint id and the root nodes of a menu tree, all settable.
 */
using System.Collections.Generic;
using jalvetia.x1menutree.v00;

namespace Jalvetia.Obvono.Core.DataModel
{
  public class StdMenuContext
  {
    public ModelRoot DataModel { get; set; }

    public Dictionary<uint, BaseParameter> ParamDict { get; set; }

    public List<X1MenuNode> RootNodes { get; set; }
  }
}
