// Stand-in for the MetroFramework UI library, which no package registry here serves.
// Program.cs imports the namespace and calls nothing in it, so the namespace is all it holds.
namespace MetroFramework
{
}
