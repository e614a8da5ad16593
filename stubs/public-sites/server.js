// Stands in for the public web sites the program reads by fixed addresses, which can't be reached here:
// FMCSA SAFER (keyword search, company snapshot) and SMS (carrier profile, inspection reports) in fmcsa.js,
// AAA gas prices and the IFTA tax matrix in fuel.js, NHTSA vPIC VIN decoding in vpic.js, and ifconfig.me (below).
// One local server (127.0.0.1:8092, started by servers.sh); the first path segment names the site it stands in for,
// e.g. /safer.fmcsa.dot.gov/query.asp?... (App.config points each site's setting here).
// Answers are computed from the data files: every *.json in the data folder (PUBLIC_SITES_DATA, default ./data), read on
// each request and merged (lists joined), so a test can add its own records by adding a file there.
'use strict';
const http = require('http');
const fs = require('fs');
const path = require('path');
const fmcsa = require('./fmcsa');
const fuel = require('./fuel');
const vpic = require('./vpic');

const dataDir = process.env.PUBLIC_SITES_DATA || path.join(__dirname, 'data');
const port = Number(process.env.PUBLIC_SITES_PORT || 8092);

function merge(a, b) {
  if (Array.isArray(a) && Array.isArray(b)) return a.concat(b);
  if (a && b && typeof a === 'object' && typeof b === 'object' && !Array.isArray(a) && !Array.isArray(b)) {
    const out = Object.assign({}, a);
    for (const k of Object.keys(b)) out[k] = k in a ? merge(a[k], b[k]) : b[k];
    return out;
  }
  return b;
}

function loadData() {
  return fs.readdirSync(dataDir).filter(f => f.endsWith('.json')).sort()
    .map(f => JSON.parse(fs.readFileSync(path.join(dataDir, f), 'utf8')))
    .reduce(merge, {});
}

const sites = {
  'safer.fmcsa.dot.gov': fmcsa.safer,
  'ai.fmcsa.dot.gov': fmcsa.sms,
  'gasprices.aaa.com': fuel.aaa,
  'www.iftach.org': fuel.ifta,
  'vpic.nhtsa.dot.gov': vpic.site,
  // ifconfig.me answers a plain client (curl) with the address the request came from
  'ifconfig.me': (req) => ({ type: 'text/plain', body: req.socket.remoteAddress.replace(/^::ffff:/, '') + '\n' }),
};

http.createServer((req, res) => {
  const url = new URL(req.url, 'http://localhost');
  const parts = url.pathname.split('/').filter(p => p !== '');
  const site = sites[parts[0]];
  let answer;
  try {
    answer = site ? site(req, '/' + parts.slice(1).join('/'), url.searchParams, loadData())
                  : { status: 404, type: 'text/plain', body: 'no such site\n' };
  } catch (e) {
    answer = { status: 500, type: 'text/plain', body: String(e.stack || e) };
  }
  res.writeHead(answer.status || 200, { 'Content-Type': (answer.type || 'text/html') + '; charset=utf-8' });
  res.end(answer.body);
}).listen(port, '127.0.0.1');
