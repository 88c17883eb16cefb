// Stand-in for the Prime31 REST kit's namespace (not the real plug-in): AddHandler imports it but uses none of its types.
namespace P31RestKit {
}
