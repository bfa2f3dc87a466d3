// Stand-in for the maker's SERP framework: only what OrderService-Client uses.
using System.Collections.Generic;

namespace SERP.Framework.ApiUtils.Responses;

public class ResponseList<T>
{
    public List<T> Data { get; set; }
}
