// Stand-in for the Boo.Lang library, of which no package is served: it only makes the namespace that
// splash, TimedObjectDestructor and tounament_set import exist; they use nothing from it.
namespace Boo.Lang
{
}
