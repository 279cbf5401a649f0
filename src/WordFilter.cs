/*
 * Masks words from a list inside a text, letting a limited number of other characters sit between
 * a word's letters, and reports whether any word matched.
 */
using System;

public class WordFilter {

	public string[] s_filters;


	// filter_deep: the deep of the replace rule.
	// check_only: check the filter word
	// bTrim : whether trim the input content
	// return		: true : 过滤
	//								 false: 未过滤
	public bool filter(string content, out string result_str, int filter_deep = 1, bool check_only = false, bool bTrim = false, string replace_str = "*" ) {
		string str = content;
		if (bTrim) {
			str = str.Trim();
		}



		result_str = str;

		if(null == s_filters)	{ return false; }

		bool result = false;
		foreach(string filter in s_filters) {
			// Any replace_str characters inside a filter entry are dropped, and entries left empty
			// are skipped.
			string filter_filtered = filter.Replace(replace_str, string.Empty);
			if(filter_filtered.Length == 0) { continue; }

			bool find = true;
			int search_from = 0;
			while(find) {
				int first_start = -1;
				int last_end = search_from - 1;
				bool retry = false;

				for(int i = 0; i < filter_filtered.Length; i++) {
					string character = filter_filtered.Substring(i, 1);
					if(character == replace_str) {
						continue;
					}

					if(last_end + 1 >= str.Length)	{ find = false; break; }

					int start = str.IndexOf(character, last_end + 1, StringComparison.OrdinalIgnoreCase);

					if(-1 == start) 				{ find = false; break; }

					// A gap larger than filter_deep fails the try: with filter_deep 1, a letter at
					// 0 then one at 2 passes (2-0 is not over 2), but one at 3 fails.
					if(i > 0 && start - last_end > filter_deep + 1) 				{ retry = true;	break; }
					last_end = start;

					if(first_start == -1) { first_start = start; }
				}

				// A failed try restarts one character after the first matched letter.
				if(retry) { search_from = first_start + 1; continue; }

				if(find) {
					// In check-only mode the first match returns at once, and result_str keeps the
					// unmasked text.
					if (check_only) {
						return true;
					}
					result = true;
					string begin = str.Substring(0, first_start);
					// The whole span from first to last matched letter is masked, gaps included,
					// and the search for this word starts again from 0.
					for(int i = first_start; i <= last_end; i++) {
						begin += replace_str;
					}
					string end = str.Substring(last_end + 1);
					str = begin + end;
					search_from = 0;
				}
			}
		}
		result_str = str;
		return result;
	}

}
