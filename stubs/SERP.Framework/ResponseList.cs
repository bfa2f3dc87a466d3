// Stand-in for the SERP framework's ResponseList: only the members that OrderService-Client uses.
using System.Collections.Generic;

namespace SERP.Framework.ApiUtils.Responses;

public class ResponseList<T>
{
    public List<T> Data { get; set; }
}
