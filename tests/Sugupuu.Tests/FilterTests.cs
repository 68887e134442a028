/*
 * Tests cover the person search, the buttons that build a view filter, the named-filters dialog
 * and filter expressions, mostly run on the form of RelationTests.OpenFamily. The filter button's
 * text is read as the state of the filter: the filter's name on the first line, and the filtered
 * count over the total on the second. Find-mode checks call findPIdsFromSearchList directly
 * through the static import of TextFinder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Sugupuu.TextFinder;

namespace Sugupuu.Tests
{
    public class FilterTests
    {
        static string FilterText(Form form) => Ui.Find<Button>(form, "filterBtn").Text;

        [Fact]
        public void SearchButtonMovesThroughTheMatchesAndWraps()
        {
            var form = RelationTests.OpenFamily();
            Ui.Find<TextBox>(form, "findTxtTbx").Text = "tamm";
            var seen = new List<int>();

            // Eleven clicks on a query with nine matches: the tenth click is expected to land on
            // the first match again, which shows the search wraps.
            for (int i = 0; i < 11; i++)
            {
                Ui.Click(form, "findTxtBtn");
                seen.Add(IsikuAndmed.curPId);
            }

            Assert.Equal(9, seen.Distinct().Count());
            Assert.Equal(seen[0], seen[9]);
            Assert.DoesNotContain(Ui.Id(form, "Kati Kask"), seen);

            // One click each moves the field and mode choices on, as the button texts then show;
            // the year is then expected to find the person reached by the eleventh click.
            Ui.Click(form, "findFieldBtn");
            Ui.Click(form, "findModeBtn");
            Assert.Equal("Tekstiväljad", Ui.Find<Button>(form, "findFieldBtn").Text);
            Assert.Equal("Sisaldab", Ui.Find<Button>(form, "findModeBtn").Text);
            Ui.Find<TextBox>(form, "findTxtTbx").Text = "1977";
            Ui.Click(form, "findTxtBtn");
            Assert.Equal(seen[10], IsikuAndmed.curPId);
            // Moving the field choice on again makes the next search reach a person outside the
            // earlier matches.
            Ui.Click(form, "findFieldBtn");
            Ui.Click(form, "findTxtBtn");
            Assert.Equal(Ui.Id(form, "Kati Kask"), IsikuAndmed.curPId);
            form.Dispose();
        }

        [Theory]
        [InlineData(TextFindModes.Matching, "mari tamm", "1 2")]
        [InlineData(TextFindModes.Matching, "Mari Tamm", "1")]
        [InlineData(TextFindModes.Matching, @"anne\ mari", "3")]
        [InlineData(TextFindModes.Matching, "  ", null)]
        [InlineData(TextFindModes.Matching, @"jüri\\ saar", "4")]
        [InlineData(TextFindModes.Contains, "tamm ari", "1 2")]
        [InlineData(TextFindModes.Contains, "Tamm ari", "1")]
        [InlineData(TextFindModes.ContainsOne, "kask MARI", "2")]
        [InlineData(TextFindModes.ContainsWords, "tamm mari", "1 2")]
        [InlineData(TextFindModes.ContainsWords, "tam mari", "")]
        [InlineData(TextFindModes.ContainsWord, "kask jaan", "3")]
        public void FindModesFollowTheirRuleAndTheCaseRule(TextFindModes mode, string text, string found)
        {
            // The case rule: an all-lowercase query matches both case forms of the same name,
            // while a query with a capital letter matches only the exact case. A blank query gives
            // null rather than an empty list. A backslash before a space matches a plain space,
            // and a doubled one matches a literal backslash.
            var list = new List<SearchListItem>
            {
                new SearchListItem { pId = 1, txt = "Mari Tamm" },
                new SearchListItem { pId = 2, txt = "MARI TAMM" },
                new SearchListItem { pId = 3, txt = "Anne Mari Kask" },
                new SearchListItem { pId = 4, txt = @"Jüri\ Saar" },
            };

            var ids = findPIdsFromSearchList(text, mode, list);

            // A null result is kept apart from an empty one, which joins to an empty string.
            Assert.Equal(found, ids == null ? null : string.Join(" ", ids));
        }

        [Fact]
        public void FilterButtonsBuildTheFilterAndFilterNarrowsTheGrid()
        {
            var form = RelationTests.OpenFamily();
            Ui.Find<TextBox>(form, "findTxtTbx").Text = "Kask";
            // The search adds one person to the filter; the selected pair and the picked relatives
            // of another raise the count to 4; removing one and intersecting with a second search
            // leave 2.
            Ui.Click(form, "addFinderBtn");
            Assert.Equal("Filter: \n  1/11", FilterText(form));

            Ui.Select(form, "Karl Tamm", "Mikk Tamm");
            Ui.Click(form, "filterAddSelectedBtn");
            Ui.Select(form, "Peeter Tamm");
            Ui.Find<ListBox>(form, "relChoiceLbx").SelectedItem = "Lapsed";
            Ui.Click(form, "addFilterRelBtn");
            Assert.Equal("Filter: \n  4/11", FilterText(form));
            Ui.Select(form, "Mikk Tamm");
            Ui.Click(form, "filterRemoveSelectedBtn");
            Ui.Find<TextBox>(form, "findTxtTbx").Text = "Tamm";
            Ui.Click(form, "intersectFinderBtn");
            Assert.Equal("Filter: \n  2/11", FilterText(form));

            // The filter button toggles: the first click shows only the filtered persons, the
            // second shows all 11 again.
            Ui.Click(form, "filterBtn");
            Assert.Equal(new[] { "Ants Tamm", "Karl Tamm" }, Ui.GridNames(form).OrderBy(n => n));
            Ui.Click(form, "filterBtn");
            Assert.Equal(11, Ui.GridRows(form));

            // Clearing empties the set but leaves the total.
            Ui.Click(form, "filterClearBtn");
            Assert.Equal("Filter: \n  0/11", FilterText(form));
            form.Dispose();
        }

        [Fact]
        public void RelationFilterButtonsIntersectAndRemove()
        {
            var form = RelationTests.OpenFamily();
            Ui.Select(form, "Jaan Tamm");
            Ui.Find<ListBox>(form, "relChoiceLbx").SelectedItem = "Järeltulijad";
            // Starting from the picked relatives of the selected person, the intersection, the
            // removal of another person's relatives and the removal of a search's matches bring
            // the count from 2 to 1 to 0.
            Ui.Click(form, "addFilterRelBtn");
            Ui.Find<ListBox>(form, "relChoiceLbx").SelectedItem = "Hõimlased G2";
            Ui.Click(form, "intersectFilterRelBtn");
            Assert.Equal("Filter: \n  2/11", FilterText(form));
            Ui.Select(form, "Toomas Tamm");
            Ui.Find<ListBox>(form, "relChoiceLbx").SelectedItem = "Lapsed";
            Ui.Click(form, "removeFilterRelBtn");
            Assert.Equal("Filter: \n  1/11", FilterText(form));
            Ui.Find<TextBox>(form, "findTxtTbx").Text = "Ants";
            Ui.Click(form, "removeFinderBtn");
            Assert.Equal("Filter: \n  0/11", FilterText(form));
            Ui.Select(form, "Peeter Tamm");
            Ui.Find<ListBox>(form, "relChoiceLbx").SelectedItem = "Õed-vennad";
            Ui.Click(form, "addFilterRelBtn");
            // filterPIds lists the ids now in the filter; the relation picked here is expected to
            // give exactly one.
            Assert.Equal(new[] { Ui.Id(form, "Toomas Tamm") }, form.viewFilter.filterPIds);
            form.Dispose();
        }

        [Fact]
        public void FilterComesBackAfterAStart()
        {
            var form = RelationTests.OpenFamily();
            Ui.Find<TextBox>(form, "findTxtTbx").Text = "Kask";
            Ui.Click(form, "addFinderBtn");
            Ui.Click(form, "filterBtn");
            // The close prompt is answered so the form closes; the next start is expected to show
            // the filter on, with the same count.
            Ui.Answering("Lõpetan töö?", form.Close);

            var again = Ui.Open();

            Assert.Equal(new[] { "Kati Kask" }, Ui.GridNames(again));
            Assert.Equal("Filter: \n  1/11", FilterText(again));
            again.Dispose();
        }

        /// <summary>Opens the filters dialog and runs work on it, with the name asked answered by name.</summary>
        static void InFiltersDialog(IsikuAndmed form, string name, System.Action<Filtrid> work, List<string> refused = null)
        {
            // The outer handler acts only on the Filtrid dialog and returns false for any other
            // form. While work runs, the inner handler fills the name dialog with name and
            // confirms it. Any other box has its title added to refused and its single button
            // clicked. Both handlers return true once they have handled a form.
            Ui.OnModal(f =>
            {
                if (!(f is Filtrid)) return false;
                Ui.OnModal(n =>
                {
                    if (n is Filtrid) return false;
                    if (n is NimiUueleFiltrile) { Ui.Find<TextBox>(n, "newFilterName").Text = name; Ui.Click(n, "oKBtn"); return true; }
                    refused?.Add(n.Text);
                    n.Controls.OfType<Button>().Single().PerformClick();
                    return true;
                }, () => work((Filtrid)f));
                return true;
            }, () => Ui.Click(form, "filterDetailsBtn"));
        }

        [Fact]
        public void FiltersDialogStoresChoosesAndDeletesNamedFilters()
        {
            var form = RelationTests.OpenFamily();
            Ui.Find<TextBox>(form, "findTxtTbx").Text = "Kask";
            Ui.Click(form, "addFinderBtn");
            string shown = null;

            InFiltersDialog(form, "Kasked", f =>
            {
                // The expression text is read before the filter is stored, while it is still
                // unnamed.
                shown = Ui.Find<RichTextBox>(f, "curFilterExpression").Text;
                Ui.Click(f, "newFilterBtn");
                Ui.Click(f, "oKBtn");
            });

            Assert.Equal("Tekstiotsing(Kask,Nimi,Vastavusotsing)", shown);
            // After OK, the current filter is stored under the given name, which the button then
            // shows.
            Assert.Equal(new[] { "Kasked" }, form.viewFilter.fExpressions.Select(e => e.dName));
            Assert.Equal("Filter: Kasked\n  1/11", FilterText(form));

            Ui.Find<TextBox>(form, "findTxtTbx").Text = "Rebane";
            Ui.Click(form, "addFinderBtn");
            Assert.Equal("Filter: \n  2/11", FilterText(form));
            var refused = new List<string>();
            InFiltersDialog(form, "Kasked", f =>
            {
                // Storing a new filter under a name already in use is expected to be refused with
                // one box; choosing the stored filter then replaces the unnamed one.
                Ui.Click(f, "newFilterBtn");
                Ui.Find<ListBox>(f, "filtersLbx").SelectedItem = "Kasked";
                Ui.Click(f, "chooseFilterBtn");
                Ui.Click(f, "oKBtn");
            }, refused);

            Assert.Equal(new[] { "!!!" }, refused);
            Assert.Equal("Filter: Kasked\n  1/11", FilterText(form));

            InFiltersDialog(form, null, f =>
            {
                Ui.Find<ListBox>(f, "filtersLbx").SelectedItem = "Kasked";
                // The deletion empties the dialog's list, but Cancel leaves the form's stored
                // filters as they were.
                Ui.Click(f, "delFilterBtn");
                Assert.Empty(Ui.Find<ListBox>(f, "filtersLbx").Items);
                Ui.Click(f, "cancelBtn");
            });
            Assert.Equal(new[] { "Kasked" }, form.viewFilter.fExpressions.Select(e => e.dName));
            form.Dispose();
        }

        [Fact]
        public void ExpressionsEvaluateAndShowTheirOperands()
        {
            var a = new FilterExpression(FilterLeaf.createFilterLeaf(new List<int> { 1, 2, 3 }), "A");
            var b = new FilterExpression(FilterLeaf.createFilterLeaf(new List<int> { 2, 4 }), "B");
            var c = new FilterExpression(FilterLeaf.createFilterLeaf(new List<int> { 3 }), "C");

            // With A={1,2,3}, B={2,4} and C={3}: A+B={1,2,3,4} and C+B={2,3,4}, whose intersection
            // is {2,3,4}; removing B leaves {3}, the ids expected after the refresh.
            var e = a.Union(null, b).Intersect(null, c.Union(null, b)).Except(null, b);

            Assert.Equal("(A + B) * C + B - B", e.dExpression);
            var form = RelationTests.OpenFamily();
            form.viewFilter.fExpr = e;
            // After refreshNoBind, filterPIds is expected to equal the evaluated set.
            form.viewFilter.refreshNoBind(form, form.suguPuuDataSet);
            Assert.Equal(new[] { 3 }, form.viewFilter.filterPIds);

            // The JSON round trip is expected to keep the expression text, the top operator and
            // the leaf ids of its right operand.
            var back = ViewFilter.loadFromJsonString(ViewFilter.getJson(form.viewFilter));
            Assert.Equal("(A + B) * C + B - B", back.fExpr.dExpression);
            Assert.Equal(FilterOps.Except, back.fExpr.fOp);
            Assert.Equal(new[] { 2, 4 }, back.fExpr.right.fLeaf.pIdL);
            form.Dispose();
        }
    }
}
