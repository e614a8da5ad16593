// Stands in for two fuel sites, in the page shapes the program's parsers read:
// - AAA gas prices (gasprices.aaa.com/?state=XX): under #maincontent, the state's table of Regular, Mid-Grade, Premium
//   and Diesel averages for today, yesterday, a week, a month and a year ago, a row a period; a state without prices
//   gets the page without a table.
// - IFTA tax matrix (www.iftach.org/taxmatrix4/Taxmatrix.php?QY=2Q2022): table #rwd-table-large, a row a jurisdiction,
//   "Name (XX)" then each fuel's rate in US dollars a gallon over Canadian dollars a litre.
// Prices come from data/diesel-prices.json; tax rates from data/ifta-rates.json, each the latest set in force in the
// quarter asked for, converted between the two currencies and units with that quarter's exchange rate.
'use strict';

const esc = s => String(s == null ? '' : s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;');
const page = (title, body) => ({ body: `<!DOCTYPE html>\n<html>\n<head>\n<title>${esc(title)}</title>\n</head>\n<body>\n${body}\n</body>\n</html>\n` });

const PERIODS = ['Current Avg.', 'Yesterday Avg.', 'Week Ago Avg.', 'Month Ago Avg.', 'Year Ago Avg.'];

/** gasprices.aaa.com/?state=XX */
function aaa(req, path, q, data) {
  const prices = data.gasPrices || {};
  const state = (q.get('state') || '').toUpperCase();
  const s = (prices.states || {})[state];
  let table = '';
  if (s) {
    const spread = prices.spread || {};
    const grades = [s.regular, s.regular.map(p => p + (spread.midGrade || 0)), s.regular.map(p => p + (spread.premium || 0)), s.diesel];
    table = '  <div class="average-price">\n' +
      `    <p class="numb">${esc(state)} Average Gas Prices</p>\n` +
      '    <table class="table-mob">\n      <thead>\n        <tr>\n          <th></th>\n          <th>Regular</th>\n          <th>Mid-Grade</th>\n' +
      '          <th>Premium</th>\n          <th>Diesel</th>\n        </tr>\n      </thead>\n      <tbody>\n' +
      PERIODS.map((label, n) => '        <tr>\n          <td>' + label + '</td>\n' +
        grades.map(g => `          <td>$${g[n].toFixed(3)}</td>\n`).join('') + '        </tr>\n').join('') +
      '      </tbody>\n    </table>\n  </div>\n';
  }
  return page('AAA Gas Prices', `<div id="maincontent">\n  <h1>State Gas Price Averages</h1>\n${table}</div>`);
}

const quarterKey = s => { const m = /^([1-4])Q([0-9]{4})$/i.exec(s || ''); return m ? Number(m[2]) * 4 + Number(m[1]) - 1 : NaN; };
/** The entry of a { "nQyyyy": value } map or a [{ from: "nQyyyy" }] list in force in quarter k (the latest from before). */
const inForce = (entries, k) => entries.filter(e => quarterKey(e.from) <= k).sort((a, b) => quarterKey(b.from) - quarterKey(a.from))[0];

const LITRES_A_GALLON = 3.785411784;
const FUELS = [['Gasoline', 'gasoline'], ['Special Diesel', 'diesel'], ['Gasohol', 'gasohol'], ['Propane', 'propane'], ['LNG', 'lng']];

/** www.iftach.org/taxmatrix4/Taxmatrix.php?QY=nQyyyy */
function ifta(req, path, q, data) {
  if (!/^\/taxmatrix4\/Taxmatrix\.php$/i.test(path)) return { status: 404, body: 'Not Found' };
  const ift = data.ifta || {};
  const k = quarterKey(q.get('QY'));
  const cad = inForce(Object.entries(ift.usdToCad || {}).map(([from, rate]) => ({ from, rate })), k);
  const rows = !cad ? [] : (ift.jurisdictions || []).map(j => ({ j, r: inForce(j.rates || [], k) })).filter(x => x.r)
    .sort((a, b) => a.j.name.localeCompare(b.j.name))
    .map(({ j, r }) => {
      // a rate set in one currency and unit shows in the other through the quarter's exchange rate
      const both = v => j.canadian ? [v * LITRES_A_GALLON / cad.rate, v] : [v, v * cad.rate / LITRES_A_GALLON];
      return '<tr>\n' + `<td>${esc(j.name)} (${esc(j.code)})</td>\n<td>U.S.<br>Can.</td>\n` +
        FUELS.map(([, f]) => both(Number(r[f] || 0))).map(([us, ca]) => `<td>${us.toFixed(4)}<br>${ca.toFixed(4)}</td>\n`).join('') +
        '</tr>\n';
    });
  return page('IFTA, Inc. - Tax Matrix',
    `<div id="main2">\n<h2>Tax Rates for ${esc(q.get('QY') || '')}</h2>\n<table id="rwd-table-large">\n<thead>\n<tr>\n<th>State / Province</th>\n<th>Rate</th>\n` +
    FUELS.map(([title]) => `<th>${title}</th>\n`).join('') + '</tr>\n</thead>\n' + rows.join('') + '</table>\n</div>');
}

module.exports = { aaa, ifta };
