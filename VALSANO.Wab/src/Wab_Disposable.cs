/*
 * Dispose(bool) is empty, so disposing never closes or frees an open book.
 */
using System;

namespace VALSANO.Wab
{
  public partial class Wab
  {  
    protected virtual void Dispose(bool Disposing)
    { 
    }
    
    public void Dispose()
    {
    	Dispose(true);
    	GC.SuppressFinalize(this);
    } 
  }
}
