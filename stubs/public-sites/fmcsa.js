// Stands in for two FMCSA sites, in the page shapes the program's parsers read:
// - SAFER (safer.fmcsa.dot.gov): keywordx.asp, the "Possible Keyword Matches" of a name search (a row a carrier or
//   broker: its name, linked by USDOT number, and "CITY, ST"); query.asp, the company snapshot of a USDOT or MC/MX number
//   (label cells "Legal Name:" ... with their values, the inspection and crash figures), or "Record Not Found".
// - SMS (ai.fmcsa.dot.gov): /SMS/Carrier/{dot}/CompleteProfile.aspx, the carrier's basic information (#basicInfo), its
//   out-of-service rates against the national averages, its violations summed by code and its inspections, each with
//   its violation lines; /SMS/Event/Inspection/{id}.aspx, one inspection report with its vehicles.
// Everything is computed from the carriers in the data files (data/carriers.json).
'use strict';

const esc = s => String(s == null ? '' : s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/"/g, '&quot;');
const num = s => (String(s || '').match(/[0-9]+/) ? parseInt(String(s).match(/[0-9]+/)[0], 10) : NaN);
const carriers = data => data.carriers || [];
const page = (title, body) => ({ body: `<!DOCTYPE html>\n<html>\n<head>\n<title>${esc(title)}</title>\n</head>\n<body>\n${body}\n</body>\n</html>\n` });

// Violations count against the driver or the vehicle by their BASIC.
const VEHICLE_BASICS = ['Vehicle Maint.', 'HM Compliance'];
const onVehicle = v => VEHICLE_BASICS.includes(v.basic);
const pct = (part, whole) => (whole ? (100 * part / whole) : 0).toFixed(1) + '%';

/** Inspections, out-of-service inspections and their rate for vehicles, drivers and hazardous materials. */
function oosFigures(c) {
  const ins = c.inspections || [];
  const vehicle = ins.filter(i => [1, 2, 5, 6].includes(i.level));
  const driver = ins.filter(i => [1, 2, 3, 6].includes(i.level));
  const hazmat = ins.filter(i => i.hazmat);
  const oos = (list, which) => list.filter(i => (i.violations || []).some(v => v.oos && which(v))).length;
  const row = (type, list, which) => ({ type, inspections: list.length, oos: oos(list, which), rate: pct(oos(list, which), list.length) });
  return [row('Vehicle', vehicle, onVehicle), row('Driver', driver, v => !onVehicle(v)), row('Hazmat', hazmat, v => v.basic === 'HM Compliance')];
}

function address(a) {
  return `\n        ${esc(a.street)} &nbsp;<br>\n        ${esc(a.city)}, ${esc(a.state)} &nbsp; ${esc(a.zip)}\n    `;
}

function snapshot(c, data) {
  const avg = data.nationalAverages || {};
  const figures = oosFigures(c);
  const rating = c.rating || {};
  const crashes = c.crashes || {};
  const row = cells => `  <tr>\n    ${cells}\n  </tr>\n`;
  const pair = (label, value, span) => `<th scope="row" class="querylabelbkg">${label}</th><td class="queryfield"${span ? ' colspan="3"' : ''}>${value}&nbsp;</td>`;
  const long = (label, value, id) => `<th scope="row" class="querylabelbkg">${label}</th>\n    <td class="queryfield" colspan="3"${id ? ` id="${id}"` : ''}>${value}</td>`;
  const main = '<table border="1" cellpadding="4" cellspacing="0" width="60%" summary="For formatting purpose">\n' +
    row(pair('Entity Type:', esc(c.entityType), true)) +
    row(pair('USDOT Status:', 'ACTIVE') + pair('Out of Service Date:', 'None')) +
    row(pair('USDOT Number:', esc(c.dot)) + pair('State Carrier ID Number:', '')) +
    row(pair('MCS-150 Form Date:', esc(c.mcs150Date)) + pair('MCS-150 Mileage (Year):', esc(c.mcs150Mileage))) +
    row(pair('Operating Authority Status:', c.entityType === 'BROKER' ? 'AUTHORIZED FOR Broker Property' : 'AUTHORIZED FOR Property', true)) +
    row(pair('MC/MX/FF Number(s):', c.mc ? `<a name="mc">MC-${esc(c.mc)}</a>` : 'None', true)) +
    row(long('Legal Name:', esc(c.legalName) + '&nbsp;')) +
    row(long('DBA Name:', esc(c.dbaName) + '&nbsp;')) +
    row(long('Physical Address:', address(c.physical), 'physicaladdressvalue')) +
    row(long('Phone:', esc(c.phone) + '&nbsp;')) +
    row(long('Mailing Address:', address(c.mailing || c.physical), 'mailingaddressvalue')) +
    row(pair('Power Units:', esc(c.powerUnits)) + pair('Drivers:', esc(c.drivers))) +
    row(pair('Rating Date:', esc(rating.ratingDate || 'None')) + pair('Review Date:', esc(rating.reviewDate || 'None'))) +
    row(pair('Rating:', esc(rating.rating || 'None')) + pair('Type:', esc(rating.type || 'None'))) +
    '</table>\n';
  const cell = v => `<td>${esc(v)}</td>`;
  const inspections = '<table border="1" cellpadding="4" cellspacing="0" summary="Inspections">\n' +
    `  <caption>US Inspection results for 24 months prior to: ${new Date().toLocaleDateString('en-US')}</caption>\n` +
    row('<th>Inspection Type</th><th>Vehicle</th><th>Driver</th><th>Hazmat</th><th>IEP</th>') +
    row('<th>Inspections</th>' + figures.map(f => cell(f.inspections)).join('') + cell(0)) +
    row('<th>Out of Service</th>' + figures.map(f => cell(f.oos)).join('') + cell(0)) +
    row('<th>Out of Service %</th>' + figures.map(f => cell(f.rate)).join('') + cell('0%')) +
    row("<th>Nat'l Average %</th>" + figures.map(f => cell((avg[f.type] || 0) + '%')).join('') + cell('N/A')) +
    '</table>\n';
  const crashTable = '<table border="1" cellpadding="4" cellspacing="0" summary="Crashes">\n' +
    row('<th>Type</th><th>Fatal</th><th>Injury</th><th>Tow</th><th>Total</th>') +
    row('<th>Crashes</th>' + cell(crashes.fatal || 0) + cell(crashes.injury || 0) + cell(crashes.tow || 0) +
      cell((crashes.fatal || 0) + (crashes.injury || 0) + (crashes.tow || 0))) +
    '</table>\n';
  return page(`SAFER Web - Company Snapshot ${c.legalName}`,
    `<p><b>Company Snapshot</b></p>\n<p>${esc(c.legalName)}</p>\n${main}<br>\n${inspections}<br>\n${crashTable}`);
}

function notFound(what, value) {
  return page('SAFER Web - Company Snapshot RECORD NOT FOUND',
    '<table border="0" width="60%">\n  <tr>\n    <td><b>Record Not Found</b><br>\n    The record matching ' +
    `<b>${esc(what)} = ${esc(value)}</b> was not found in the SAFER database.</td>\n  </tr>\n</table>`);
}

/** keywordx.asp (name search) and query.asp (snapshot by USDOT or MC/MX number). */
function safer(req, path, q, data) {
  if (/^\/keywordx\.asp$/i.test(path)) {
    const word = (q.get('searchstring') || '').trim().toUpperCase();
    const found = word ? carriers(data).filter(c => [c.legalName, c.dbaName].some(n => (n || '').toUpperCase().includes(word))) : [];
    if (found.length === 0)
      return page('SAFER Web - Company Snapshot', `<p>No records matching <b>${esc(word)}</b> were found.</p>`);
    const rows = found.map(c =>
      '<tr>\n' +
      `<th scope="row" class="rpw"><b><a href="query.asp?searchtype=ANY&amp;query_type=queryCarrierSnapshot&amp;query_param=USDOT&amp;original_query_param=NAME&amp;query_string=${esc(c.dot)}&amp;original_query_string=${esc(encodeURIComponent(word))}">${esc(c.legalName)}</a></b></th>\n` +
      `<td width="30%" class="rpw">${esc(c.physical.city)}, ${esc(c.physical.state)}</td>\n` +
      '</tr>\n').join('');
    return page('SAFER Web - Company Snapshot',
      '<table border="0" cellpadding="2" cellspacing="0" width="70%" summary="Possible Keyword Matches">\n' +
      '<caption><b>Possible Keyword Matches</b></caption>\n' +
      '<tr><th scope="col">NAME</th><th scope="col">LOCATION</th></tr>\n' + rows + '</table>');
  }
  if (/^\/query\.asp$/i.test(path)) {
    const byMC = (q.get('query_param') || '').toUpperCase() === 'MC_MX';
    const wanted = num(q.get('query_string'));
    const c = carriers(data).find(x => num(byMC ? x.mc : x.dot) === wanted);
    return c ? snapshot(c, data) : notFound(byMC ? 'MC/MX Number' : 'USDOT Number', q.get('query_string') || '');
  }
  return { status: 404, body: 'Not Found' };
}

/** Time weight of an inspection in SMS: 3 within 6 months, 2 within a year, 1 after. */
function timeWeight(date) {
  const months = (Date.now() - new Date(date).getTime()) / (30.44 * 24 * 3600 * 1000);
  return months <= 6 ? 3 : months <= 12 ? 2 : 1;
}

function profile(c, data) {
  const avg = data.nationalAverages || {};
  const ins = c.inspections || [];
  const rates = '<table class="rates">\n  <tr><th>Type</th><th>OOS %</th><th>National Avg %</th></tr>\n' +
    oosFigures(c).map(f => `  <tr><td>${f.type}</td><td>${f.rate}</td><td>${(avg[f.type] || 0).toFixed(2)}%</td></tr>\n`).join('') +
    '</table>\n';
  const byCode = {};
  for (const i of ins) for (const v of i.violations || []) {
    const s = byCode[v.code] || (byCode[v.code] = { v, count: 0, oos: 0 });
    s.count++;
    if (v.oos) s.oos++;
  }
  const summary = '<table class="violSummary">\n  <tr><th>Violations</th><th>Description</th><th># Violations</th><th># OOS Violations</th><th>BASIC</th></tr>\n' +
    Object.values(byCode).map(s => `  <tr><td>${esc(s.v.code)}</td><td>${esc(s.v.description)}</td><td>${s.count}</td><td>${s.oos}</td><td>${esc(s.v.basic)}</td></tr>\n`).join('') +
    '</table>\n';
  // an inspection's violation lines follow its row: BASIC, code, description and severity weight set apart by runs of
  // spaces in one cell, then the out-of-service mark
  const pad = ' '.repeat(24);
  const history = '<table class="inspections">\n  <tr><th>Inspection Date</th><th>Number</th><th>State</th><th>Plate Number</th><th>Plate State</th><th>Type</th></tr>\n' +
    ins.map(i => `  <tr><td>${esc(i.date)}</td><td><a href="/SMS/Event/Inspection/${esc(i.reportId)}.aspx">${esc(i.number)}</a></td>` +
      `<td>${esc(i.state)}</td><td>${esc(i.plate)}</td><td>${esc(i.plateState)}</td><td>Level ${esc(i.level)}</td></tr>\n` +
      (i.violations || []).map(v => `  <tr class="viol"><td colspan="5">\n${pad}${esc(v.basic)}\n${pad}Violation ${esc(v.code)}\n${pad}${esc(v.description)}\n` +
        `${pad}${v.weight * timeWeight(i.date)}\n${pad}</td><td>${v.oos ? 'OOS' : '-'}</td></tr>\n`).join('')).join('') +
    '</table>\n';
  const a = c.physical;
  return page(`SMS - ${c.legalName} - Complete Profile`,
    '<div id="basicInfo">\n  <div><h3>' + esc(c.legalName) + '</h3></div>\n  <ul>\n' +
    `    <li>Address:\n      ${esc(a.street)}\n      ${esc(a.city)}, ${esc(a.state)} ${esc(a.zip)}</li>\n` +
    `    <li>Number of Vehicles: ${esc(c.powerUnits)}</li>\n    <li>Number of Drivers: ${esc(c.drivers)}</li>\n` +
    `    <li id="dot-num-li">U.S. DOT#: ${esc(c.dot)}</li>\n  </ul>\n</div>\n<div id="Downloads">\n` + rates + summary + history + '</div>');
}

function inspectionReport(c, i) {
  const cells = (tag, list) => '  <tr>' + list.map(v => `<${tag}>${esc(v)}</${tag}>`).join('') + '</tr>\n';
  return page(`SMS - Inspection Report ${i.number}`,
    `<h3>${esc(c.legalName)} - USDOT ${esc(c.dot)}</h3>\n<table class="report">\n` +
    cells('th', ['Report Number', 'Inspection Date']) + cells('td', [i.number, i.date]) +
    cells('th', ['Report State', 'Level']) + cells('td', [i.state, 'Level ' + i.level]) + '</table>\n' +
    '<table class="vehicles">\n' + cells('th', ['Unit', 'Type', 'Make', 'State', 'License', 'VIN']) +
    (i.units || []).map((u, n) => cells('td', [n + 1, u.type, u.make, u.state, u.plate, u.vin])).join('') + '</table>\n' +
    '<table class="violations">\n' + cells('th', ['Unit', 'BASIC', 'Violation', 'Description', 'OOS', 'Severity Weight', 'Time Weight']) +
    (i.violations || []).map(v => cells('td', [onVehicle(v) ? 1 : 'D', v.basic, v.code, v.description, v.oos ? 'Y' : 'N', v.weight, timeWeight(i.date)])).join('') +
    '</table>');
}

/** The SMS carrier profile and inspection reports. */
function sms(req, path, q, data) {
  let m = path.match(/^\/SMS\/Carrier\/([0-9]*)\/?CompleteProfile\.aspx$/i);
  if (m) {
    const c = carriers(data).find(x => num(x.dot) === num(m[1]));
    return c ? profile(c, data) : page('SMS - Carrier Not Found', `<p>No carrier was found with USDOT number ${esc(m[1])}.</p>`);
  }
  m = path.match(/^\/SMS\/Event\/Inspection\/([0-9]+)\.aspx$/i);
  if (m) {
    for (const c of carriers(data)) for (const i of c.inspections || [])
      if (String(i.reportId) === m[1]) return inspectionReport(c, i);
    return page('SMS - Inspection Not Found', `<p>No inspection was found with number ${esc(m[1])}.</p>`);
  }
  return { status: 404, body: 'Not Found' };
}

module.exports = { safer, sms };
