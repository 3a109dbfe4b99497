/*
 * Relays each overridden ipw61du call to an ipw61e9 handler given at construction, often under a
 * different method name, with arguments unchanged.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
  internal class ipw61ce : ipw61du
  {
    /// <summary>
    /// Set once in the constructor and read by every override, so a null handler throws on the
    /// first call.
    /// </summary>
    private ipw61e9 target;

    /// <summary>
    /// The base receives null in place of owner, along with state.
    /// </summary>
    internal ipw61ce(ipw61b0 owner, object state, ipw61e9 handler) : base(null, state)
    {
      this.target = handler;
    }

    public override void b(ipw61aa value)
    {
      this.target.h(value);
    }

    public override void b(ipw61aa first, ipw61aa second)
    {
      this.target.b(first, second);
    }

    public override void a(ipw61aa value)
    {
      this.target.o(value);
    }

    public override void f(ipw61aa value)
    {
      this.target.l(value);
    }

    public override void a(ipw61aa value, ipw61b item)
    {
      this.target.a(value, item);
    }

    /// <summary>
    /// The four-argument overloads cross over: a calls target.b and b calls target.a.
    /// </summary>
    public override void a(ipw61aa first, ipw61aa second, ipw61aa third, bool flag)
    {
      this.target.b(first, second, third, flag);
    }

    public override void b(ipw61aa first, ipw61aa second, ipw61aa third, bool flag)
    {
      this.target.a(first, second, third, flag);
    }

    public override void d(ipw61aa value)
    {
      this.target.k(value);
    }

    public override void e(ipw61aa value)
    {
      this.target.n(value);
    }

    public override void a(ipw61aa first, ipw61aa second)
    {
      this.target.a(first, second);
    }

    public override void g(ipw61aa value)
    {
      this.target.f(value);
    }
  }
}
